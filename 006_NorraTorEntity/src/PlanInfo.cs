/*
 * Describes one plan as a batch-operation row on top of OperateInfo, with budget, timing, region,
 * negative-word, device and price-ratio settings; the class only stores values and validates none
 * of them.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A plan (campaign) row of a batch operation: its budget, regions, schedule, negative words and device settings.
    /// </summary>
    public class PlanInfo : OperateInfo
    {
        public string AccName { get; set; }
        public int AdType { get; set; }
        /// <summary>
        /// An unset DateTime stays at DateTime.MinValue, so a missing begin or end time looks the
        /// same as that date.
        /// </summary>
        public DateTime BeginTime { get; set; }
        public string BidPreferStr { get; set; }
        public string Biyi { get; set; }
        public string Budget { get; set; }
        public int Device { get; set; }
        public DateTime EndTime { get; set; }
        public string ExactNegativeWords { get; set; }
        /// <summary>
        /// Both word counts are stored apart from their word strings; nothing here keeps them in
        /// step.
        /// </summary>
        public int ExactNegativeWordsCount { get; set; }
        public string ExcludeIp { get; set; }
        public int HasServiceRatio { get; set; }
        /// <summary>
        /// The Specified flags are plain bools kept apart from HasServiceRatio, Mobilehq_switch and
        /// Schedule; the class never sets them from those values.
        /// </summary>
        public bool HasServiceRatioSpecified { get; set; }
        public string ID { get; set; }
        public int MarketingTargetId { get; set; }
        public int MediaID { get; set; }
        public bool MobilehqSwitchSpecified { get; set; }
        public double Mobilehq_premium { get; set; }
        public int Mobilehq_switch { get; set; }
        public string Name { get; set; }
        public string NegativeReason { get; set; }
        public string NegativeWords { get; set; }
        public int NegativeWordsCount { get; set; }
        public string Pause { get; set; }
        public string PcPriceRatioStr { get; set; }
        public string PlanServiceRatio { get; set; }
        public double PriceRatio { get; set; }
        public string PriceRatioStr { get; set; }
        public string RegionTarget { get; set; }
        public string Schedule { get; set; }
        public bool ScheduleSpecified { get; set; }
        public string SearchIntention { get; set; }
        public int ShowProb { get; set; }
        public string ShowProbStr { get; set; }
        public string Status { get; set; }
    }
}

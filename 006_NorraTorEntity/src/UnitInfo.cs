/*
 * Describes one unit as a batch-operation row on top of OperateInfo, holding its plan, bids,
 * negative words and price factors as plain values with no logic.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A unit (ad group) row of a batch operation: its plan, bid, negative words and price factors.
    /// </summary>
    public class UnitInfo : OperateInfo
    {
        public int ADPlatformOS { get; set; }
        public string AccName { get; set; }
        /// <summary>
        /// MaxPrice, PriceRatio and the price factors are strings, unlike PlanInfo's double
        /// PriceRatio, so they must be parsed before any arithmetic.
        /// </summary>
        public string AccuPriceFactor { get; set; }
        public string ExactNegativeWords { get; set; }
        public int ExactNegativeWordsCount { get; set; }
        public string ID { get; set; }
        public string MatchPriceStatus { get; set; }
        public string MaxPrice { get; set; }
        public int MediaID { get; set; }
        public string Name { get; set; }
        public string NegativeReason { get; set; }
        public string NegativeWords { get; set; }
        /// <summary>
        /// The counts are stored apart from the word strings and are not kept in step with them.
        /// </summary>
        public int NegativeWordsCount { get; set; }
        public string PID { get; set; }
        public string Pause { get; set; }
        public string PcPriceRatioStr { get; set; }
        public string PlanName { get; set; }
        public string PriceRatio { get; set; }
        public string Status { get; set; }
        public string WidePriceFactor { get; set; }
        public string WordPriceFactor { get; set; }
    }
}

/*
 * Describes one creative as a batch-operation row, adding placement names, PC and mobile texts and
 * URLs, and media status to what OperateInfo carries; it has no logic.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A creative row of a batch operation: where it sits, its title, descriptions and URLs, and its status.
    /// </summary>
    public class CreativeInfo : OperateInfo
    {
        public string AccName { get; set; }
        public string DeepLink { get; set; }
        public string Description1 { get; set; }
        public string Description2 { get; set; }
        public string DestinationUrl { get; set; }
        public string DevicePreference { get; set; }
        public string DisplayUrl { get; set; }
        /// <summary>
        /// ID, PID and UID are strings while MediaID is an int, so comparing them with numeric ids
        /// needs a conversion.
        /// </summary>
        public string ID { get; set; }
        public int MediaID { get; set; }
        public string MobileDestinationUrl { get; set; }
        public string MobileDisplayUrl { get; set; }
        public string MobileStatus { get; set; }
        public string Name { get; set; }
        public string NegativeReason { get; set; }
        public string PID { get; set; }
        /// <summary>
        /// Pause and Status are free text with no fixed set of values here.
        /// </summary>
        public string Pause { get; set; }
        public string PlanName { get; set; }
        public string Status { get; set; }
        public string Temp { get; set; }
        public string UID { get; set; }
        public string UnitName { get; set; }
    }
}

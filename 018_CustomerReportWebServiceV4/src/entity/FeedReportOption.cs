/*
 * Filter for a Feed report: a StatType (Unknown 0, then App 1, Phone 2, Subchain 3), a date range,
 * and account ids that stay null until set.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class FeedReportOption
    {
        public enum StatType
        {
            Unknown = 0,
            App,
            Phone,
            Subchain
        }

        public StatType Type { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public List<int> Accounts { get; set; }
    }
}

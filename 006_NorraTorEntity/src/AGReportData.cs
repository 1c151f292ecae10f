/*
 * A plain data row with no behaviour: account, five description columns, search word and match
 * type, then traffic, cost and revenue figures and two date pairs.
 */
using System;

namespace NorraTor.Entity
{
    /// <summary>
    /// One row of a report (search-word or cost+revenue report) as 005's data sources fill it.
    /// </summary>
    public class AGReportData
    {
        public int Accid { get; set; }
        public string AccName { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public string Des4 { get; set; }
        public string Des5 { get; set; }
        public string SearchWord { get; set; }
        public string NewSrc3 { get; set; }
        public string MatchTypeDes { get; set; }
        /// <summary>
        /// Imp is a long while Click is an int, so only impressions can exceed the int range.
        /// </summary>
        public long Imp { get; set; }
        public int Click { get; set; }
        public double Cost { get; set; }
        public double Orev { get; set; }
        /// <summary>
        /// Same Orev and REV pair as AGREV, though this class does not derive from it; REV stays
        /// null until a data source assigns it.
        /// </summary>
        public double[] REV { get; set; }
        public DateTime StartDiff { get; set; }
        public DateTime EndDiff { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}

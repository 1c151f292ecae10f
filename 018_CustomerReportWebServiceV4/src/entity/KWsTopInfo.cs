/*
 * Top keyword row with ids, request type, totals, a desc string and two date ranges.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class KWsTopInfo
    {
        public int cid = -1;
        public int accid = -1;
        public int device = -1;
        public int requestType = -1;
        public int imp = 0;
        public int click = 0;
        /// <summary>
        /// cost is float while imp and click are int; desc starts as an empty string.
        /// </summary>
        public float cost = 0;
        public string desc = "";
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
        public DateTime startDiff = DateTime.MinValue;
        public DateTime endDiff = DateTime.MinValue;
    }
}

/*
 * Keyword row keyed by cid, accid, device and qs, with keyword counts, imp, click, cost, rate
 * strings and two date ranges.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class KwQsInfo
    {
        /// <summary>
        /// cost has no initializer, so it starts at 0.0 like the counters below.
        /// </summary>
        public double cost;
        public int cid = -1;
        public int accid = -1;
        public int device = -1;
		public int qs = -1;
        public int kwAllCount = 0;  //总关键词数
        public int kwImpCount = 0;  //有展现关键词数
        public int kwClickCount = 0;    //有点击关键词数
		public int imp = 0;
        public int click = 0;
        /// <summary>
        /// The three rate fields are strings, empty by default, so any formatting of rates happens
        /// outside this class.
        /// </summary>
        public string impRate = string.Empty;
        public string clickRate = string.Empty;
		public string costRate = string.Empty;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
        public DateTime startDiff = DateTime.MinValue;
        public DateTime endDiff = DateTime.MinValue;
    }
}

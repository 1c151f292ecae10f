/*
 * Keyword report row holding channel, media and account names and ids, two date ranges, imp, click
 * and cost totals, des and src3 strings, matchType, and cpc, ctr, roi, orev and a rev array. All
 * values come from the constructor.
 */
using System;

namespace CustomerReportWebServiceV4.entity {
    public class KWReportDataRes {
        public String channeltypename;
        public int channeltypeid;
        public String channelname;
        public String medianame;
        public DateTime startDate;
        public DateTime endDate;
        public DateTime startDiff;
        public DateTime endDiff;
        public int channelid;
        public int medialid;
        public int cid;
        public String accname;
        public int accid;
        public int imp;
        public double cost;
        public int click;
        public string des1;
        public string des2;
        public string des3;
        public string src3;
        public int matchType;
        public double cpc;
        public double ctr;
        public double roi;
        public double orev;
        public double[] rev;

        /// <summary>
        /// Sets every field: ids and matchType to -1, counts and money to 0, all four dates to
        /// DateTime.MinValue.Date, which equals DateTime.MinValue. The des and src3 strings start
        /// empty but the name strings and rev start null, so readers must null-check names and rev.
        /// The 0f literals widen to 0.0.
        /// </summary>
        public KWReportDataRes() {
            this.channeltypename = null;
            this.channeltypeid = -1;
            this.channelname = null;
            this.medianame = null;
            this.startDate = DateTime.MinValue.Date;
            this.endDate = DateTime.MinValue.Date;
            this.startDiff = DateTime.MinValue.Date;
            this.endDiff = DateTime.MinValue.Date;
            this.channelid = -1;
            this.medialid = -1;
            this.cid = -1;
            this.accname = null;
            this.accid = -1;
            this.imp = 0;
            this.cost = 0;
            this.click = 0;
            this.des1 = String.Empty;
            this.des2 = String.Empty;
            this.des3 = String.Empty;
            this.src3 = String.Empty;
            this.matchType = -1;
            this.cpc = 0f;
            this.ctr = 0f;
            this.roi = 0f;
            this.orev = 0f;
            this.rev = null;
        }
    }
}

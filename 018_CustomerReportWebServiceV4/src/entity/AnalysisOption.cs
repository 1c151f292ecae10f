/*
 * Serializable options for an analysis query. The constructor opens the date range to its widest,
 * from DateTime.MinValue.Date to DateTime.MaxValue.Date, leaves accidList null and picks QS
 * statistics.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    [Serializable]
    public class AnalysisOption
    {
        /// <summary>
        /// STAT_TYPE values are fixed at 0 and 1.
        /// </summary>
        public enum STAT_TYPE
        {
            QS = 0,
            MATCHTYPE = 1,
        };

        public int device;
        public STAT_TYPE reportStatType;
        public DateTime startDate;
	    public DateTime endDate;
	    public List<int> accidList;
        public bool isgroupbyaccid;

        public AnalysisOption()
        {
            this.device = 0;
            this.reportStatType = STAT_TYPE.QS;
            this.startDate = DateTime.MinValue.Date;
            this.endDate = DateTime.MaxValue.Date;
            this.accidList = null;
            this.isgroupbyaccid = false;
        }
    }
}

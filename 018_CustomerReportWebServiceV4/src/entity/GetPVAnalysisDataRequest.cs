/*
 * Query parameters for PV analysis, with a default for every field.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPVAnalysisDataRequest
    {
        public int cid = -1;
        /// <summary>
        /// Defaults to WEBSITE, the second member of SRC_STAT_LEVEL.
        /// </summary>
        public SRC_STAT_LEVEL level = SRC_STAT_LEVEL.WEBSITE;
        public int device = 0;
        /// <summary>
        /// Both times take DateTime.Now when the instance is built, so an unset range starts and
        /// ends at construction.
        /// </summary>
        public DateTime startTime = DateTime.Now;
        public DateTime endTime = DateTime.Now;
        public int top = -1;
        public string domain = string.Empty;
        public int domainlevel = 1;
        public bool isSum = false;
        public enum SRC_STAT_LEVEL
        {
            TYPE,
            WEBSITE
        }
        public bool isFirstRefDomain = false;
    }
}

/*
 * A multi-keyword form of the page-view request. keywords starts as an empty list, the times
 * default to DateTime.Now, domain to empty and domainlevel to 1.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetKWPVAnalysisDataRequestV1
    {
        /// <summary>
        /// ALL is 0 and is the default; FOCUS is 1.
        /// </summary>
        public enum KW_TYPE
        {
            ALL,
            FOCUS
        }
        public int cid = -1;
        public List<string> keywords = new List<string>();
        public int device = 0;
        public DateTime startTime = DateTime.Now;
        public DateTime endTime = DateTime.Now;
        public int top = -1;
        public Boolean isSUM = false;
        public KW_TYPE type = KW_TYPE.ALL;
        public string domain = String.Empty;
        public int domainlevel = 1;
    }
}

/*
 * A page-view request with a type list and a domain: typeList starts empty, domain empty, level 1,
 * top -1, and both times at DateTime.Now at construction.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPVAnalysisDataByTypeWebsiteRequest
    {
        public int cid = -1;
        public int device = 0;
        public DateTime startTime = DateTime.Now;
        public DateTime endTime = DateTime.Now;
        public int top = -1;
        public Boolean isSum = false;
        public List<int> typeList = new List<int>();
        public string domain = string.Empty;
        public int level = 1;
    }
}

/*
 * A page-view request taking a keyword array that has no initializer, so it is null until
 * assigned, unlike the V1 list.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class GetKWsPVAnalysisDataRequest
    {
        public string[] keywords;
        public int cid = -1;
        public int device = 0;
        public DateTime startTime = DateTime.Now;
        public DateTime endTime = DateTime.Now;
        public int top = -1;
        public Boolean isSUM = false;
    }
}

/*
 * A page-view-by-date request. TIME_LEVEL defines only DAY (0), which is the default, and both
 * times default to DateTime.Now.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPVAnalysisDataByDateRequest
    {
        public enum TIME_LEVEL
        {
            DAY = 0,
        }
        public int cid = -1;
        public TIME_LEVEL level = TIME_LEVEL.DAY;
        public int device = 0;
        public DateTime startTime = DateTime.Now;
        public DateTime endTime = DateTime.Now;
        public bool isSum = false;
    }
}

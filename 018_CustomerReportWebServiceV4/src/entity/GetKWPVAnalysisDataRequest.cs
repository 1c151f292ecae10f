/*
 * A keyword page-view request: both times default to DateTime.Now at construction, top to -1 and
 * isSUM to false.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class GetKWPVAnalysisDataRequest
    {
	    public int cid = -1;
	    public string keyword = "";
	    public int device = 0;
	    public DateTime startTime = DateTime.Now;
        public DateTime endTime = DateTime.Now;
	    public int top = -1;
	    public Boolean isSUM = false;
    }
}

/*
 * A request for one customer and day. The constructor sets cid to -1 and dateline to
 * DateTime.MinValue.Date.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class GetKWInfoMRequest
    {
	    public int cid;        // 客户ID
	    public DateTime dateline; // 日期

        public GetKWInfoMRequest()
        {
            cid = -1;
            dateline = DateTime.MinValue.Date;
        }
    }
}

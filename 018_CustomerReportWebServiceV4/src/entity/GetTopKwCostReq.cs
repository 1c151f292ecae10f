/*
 * Top keyword cost query: topNum defaults to 20, cid, accid and device to -1, dates to
 * DateTime.MinValue.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class GetTopKwCostReq
    {
        public int cid = -1;
        public int accid = -1;
        public int device = -1;
        public int topNum = 20;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
    }
}

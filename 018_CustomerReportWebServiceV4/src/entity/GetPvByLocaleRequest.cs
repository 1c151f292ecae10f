/*
 * PV-by-locale query: cid -1, device 2, and both dates DateTime.MinValue until set.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByLocaleRequest
    {
        public int cid = -1;
        public int device = 2;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
    }
}

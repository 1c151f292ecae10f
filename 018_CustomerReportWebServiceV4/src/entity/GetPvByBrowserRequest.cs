/*
 * Request fields for a query by browser: cid starts at -1, device at 2, and both dates at
 * DateTime.MinValue.
 */
using System;
using CustomerReportWebServiceV4.entity;


namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByBrowserRequest
    {
        public int cid = -1;
        public int device = 2;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;

    }
}

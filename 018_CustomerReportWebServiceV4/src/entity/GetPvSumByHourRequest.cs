/*
 * Hourly PV sum query; unlike the plain by-hour request it has isSum, which starts true.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvSumByHourRequest
    {
        public int cid = -1;
        public int device = 2;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
        public bool isSum = true;
    }
}

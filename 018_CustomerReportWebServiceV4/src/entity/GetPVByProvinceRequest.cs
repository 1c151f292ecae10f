/*
 * PV-by-province query: cid starts at -1, device at 2 and both dates at DateTime.MinValue.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPVByProvinceRequest
    {
        public int cid = -1;
        public int device = 2;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
    }
}

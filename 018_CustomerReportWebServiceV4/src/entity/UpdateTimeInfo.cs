/*
 * Plain holder: cid and accid start at -1, device at 0, and both dates at DateTime.MinValue.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class UpdateTimeInfo
    {
        public int cid = -1;

        public int accid = -1;

        public int device = 0;

        public DateTime rptDate = DateTime.MinValue;

        public DateTime updateTime = DateTime.MinValue;
    }
}

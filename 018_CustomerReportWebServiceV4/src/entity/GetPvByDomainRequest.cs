/*
 * PV-by-domain query; cid starts at -1, device 2, level 1 and both dates at DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByDomainRequest
    {
        public int cid = -1;
        public int device = 2;
        public int level = 1;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
        /// <summary>
        /// Defaults to DAY, the first member of PV_TIME_LEVEL; SUM is the only other member.
        /// </summary>
        public PV_TIME_LEVEL reportTimeLevel = PV_TIME_LEVEL.DAY;
        public List<string> domainList = new List<string>();
        public enum PV_TIME_LEVEL
        {
            DAY,
            SUM
        }
    }
}

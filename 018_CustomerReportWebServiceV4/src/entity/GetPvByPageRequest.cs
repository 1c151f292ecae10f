/*
 * By-page PV query with a domain list, an isSUM flag starting false and cid -1.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByPageRequest
    {
        public int cid = -1;
        public int device = 2;
        /// <summary>
        /// top starts at 1, not the -1 used by the page-and-date and by-X requests.
        /// </summary>
        public int top = 1;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
        public bool isSUM = false;
        public List<string> domainList = new List<string>();
    }
}

/*
 * Page-list PV query with a pages list and an isSUM flag that starts false.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByPageListRequest
    {
        public int cid = -1;
        /// <summary>
        /// device starts at -1 here, not the 2 used by the by-hour, by-page and by-province
        /// requests.
        /// </summary>
        public int device = -1;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
        public List<string> pagesList = new List<string>();
        public bool isSUM = false;
    }
}

/*
 * Page-and-date PV query carrying a page list; cid starts at -1, device 2, dates
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByPageAndDateRequest
    {
        public int cid = -1;
        public int device = 2;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
        public List<string> pagesList = new List<string>();
        /// <summary>
        /// top starts at -1 and level at 1; domain starts empty.
        /// </summary>
        public int top = -1;
        public string domain = string.Empty;
        public int level = 1;
    }
}

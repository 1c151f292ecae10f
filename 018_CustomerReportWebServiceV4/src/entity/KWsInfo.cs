/*
 * Keyword totals per date, marked Serializable; imp, click and cost are all float.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    [Serializable]
    public class KWsInfo
    {
        /// <summary>
        /// dateline takes DateTime.Now when each instance is built.
        /// </summary>
        public DateTime dateline = DateTime.Now;
        public int cid = 0;
        public int accid = 0;
        public float imp = 0;
        public float cost = 0;
        public float click = 0;
    }
}

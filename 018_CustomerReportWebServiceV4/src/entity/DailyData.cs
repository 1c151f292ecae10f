/*
 * Serializable daily totals held as floats; dateline defaults to DateTime.Now at construction.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    [Serializable]
    public class DailyData
    {
        public DateTime dateline = DateTime.Now;
        public float imp = 0.0f;
        public float cost = 0.0f;
        public float click = 0.0f;
    }
}

/*
 * One row of traffic analysis figures for a referer domain: counts are ints, while ratios, rates
 * and durations are doubles. Every number starts at zero, refererdomain starts empty, type starts
 * at 1 and dateline starts at DateTime.MinValue.
 */
using System;
using System.Web;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 渠道/新闻源分析
    /// type,1渠道;2新闻源
    /// </summary>
    public class PVAnalysisData
    {
        public int type = 1;
        public string refererdomain = "";
        public int pv = 0;
        public double pvRatio = 0;
        public int entryvisit = 0;
        public int uv = 0;
        public int nuv = 0;
        public double nuvRatio = 0;
        public int ip = 0;
        public int bounce = 0;
        public double bouncerate = 0;
        public double avgduration = 0;
        public double avgPV = 0;
        public double duration = 0;
        public DateTime dateline = DateTime.MinValue;
    }
}

using System;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// PV流量对象
    /// </summary>
    public class PvDetailInfo
    {
        /// <summary>
        /// 一天的平均访问量
        /// </summary>
        public int pvperday { get; set; }
        /// <summary>
        /// 一天的平均独立用户访问量
        /// </summary>
        public int uvperday { get; set; }
        /// <summary>
        /// 一天的平均独立IP访问量
        /// </summary>
        public int ipperday { get; set; }
        /// <summary>
        /// 统计日期
        /// </summary>
        public DateTime dateline { get; set; }
    }
}

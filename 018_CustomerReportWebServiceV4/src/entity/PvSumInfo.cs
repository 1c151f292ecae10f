namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 访问分析总体数据
    /// </summary>
    public class PvSumInfo
    {
        /// <summary>
        /// 访问pv总量
        /// </summary>
        public int pv_sum { get; set; }

        /// <summary>
        /// 访问pv峰值
        /// </summary>
        public int pv_max { get; set; }

        /// <summary>
        /// 访问pv谷值
        /// </summary>
        public int pv_min { get; set; }

        /// <summary>
        /// 访问pv平均值
        /// </summary>
        public int pv_avg { get; set; }

        /// <summary>
        /// 访问uv总量
        /// </summary>
        public int uv_sum { get; set; }

        /// <summary>
        /// 访问uv峰值
        /// </summary>
        public int uv_max { get; set; }

        /// <summary>
        /// 访问uv谷值
        /// </summary>
        public int uv_min { get; set; }

        /// <summary>
        /// 访问uv平均值
        /// </summary>
        public int uv_avg { get; set; }

        /// <summary>
        /// 访问ip总量
        /// </summary>
        public int ip_sum { get; set; }

        /// <summary>
        /// 访问ip峰值
        /// </summary>
        public int ip_max { get; set; }

        /// <summary>
        /// 访问ip谷值
        /// </summary>
        public int ip_min { get; set; }

        /// <summary>
        /// 访问ip平均值
        /// </summary>
        public int ip_avg { get; set; }
    }
}

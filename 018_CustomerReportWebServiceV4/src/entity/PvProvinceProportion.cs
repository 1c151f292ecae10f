namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 地域占比
    /// </summary>
    public class PvProvinceProportion
    {
        /// <summary>
        /// 省市
        /// </summary>
        public string Province = string.Empty;

        /// <summary>
        /// 占比
        /// </summary>
        public double proportion = 0;
    }
}

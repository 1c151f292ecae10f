namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 浏览器PV
    /// </summary>
    public class PvBrowserInfo
    {
        /// <summary>
        /// 浏览器
        /// </summary>
        public string browser = string.Empty;
        /// <summary>
        /// PV量
        /// </summary>
        public int pv = -1;
    }
}

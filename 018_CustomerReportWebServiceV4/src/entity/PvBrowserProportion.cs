namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 浏览器占比
    /// </summary>
    public class PvBrowserProportion
    {
        /// <summary>
        /// 浏览器
        /// </summary>
        public string browser = string.Empty;
        /// <summary>
        /// 占比
        /// </summary>
        public double proportion = 0;
    }
}

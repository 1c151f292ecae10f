namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// OS访问来源
    /// </summary>
    public class PvOSInfo
    {
        /// <summary>
        /// OS操作系统
        /// </summary>
        public string OS = string.Empty;
        /// <summary>
        /// PV量
        /// </summary>
        public int pv = -1;
    }
}

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 分辨率PV
    /// </summary>
    public class PvResolutionInfo
    {
        /// <summary>
        /// PV量
        /// </summary>
        public int pv = -1;
    }
}

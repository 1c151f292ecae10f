namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 时段PV
    /// </summary>
    public class PvHourInfo
    {
        /// <summary>
        /// PV量
        /// </summary>
        public int pv = -1;
    }
}

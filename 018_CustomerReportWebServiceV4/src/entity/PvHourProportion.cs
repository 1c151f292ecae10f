namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 时段占比
    /// </summary>
    public class PvHourProportion
    {
        /// <summary>
        /// 占比
        /// </summary>
        public double proportion = 0;
    }
}

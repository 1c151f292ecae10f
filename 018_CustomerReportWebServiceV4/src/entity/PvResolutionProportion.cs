namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 分辨率占比
    /// </summary>
    public class PvResolutionProportion
    {
        /// <summary>
        /// 占比
        /// </summary>
        public double proportion = 0;
    }
}

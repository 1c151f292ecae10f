namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 操作系统占比
    /// </summary>
    public class PvOSProportion
    {
        /// <summary>
        /// OS操作系统
        /// </summary>
        public string OS = string.Empty;
        /// <summary>
        /// 占比
        /// </summary>
        public double proportion = 0;
    }
}

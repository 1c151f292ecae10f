namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 语言环境占比
    /// </summary>
    public class PvLocaleProportion
    {
        /// <summary>
        /// 语言环境
        /// </summary>
        public string locale = string.Empty;
        /// <summary>
        /// 占比
        /// </summary>
        public double proportion = 0;
    }
}

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 语言环境访问来源
    /// </summary>
    public class PvLocaleInfo
    {
        /// <summary>
        /// 语言环境对象
        /// </summary>
        public string locale = string.Empty;
        /// <summary>
        /// PV量
        /// </summary>
        public int pv = -1;
    }
}

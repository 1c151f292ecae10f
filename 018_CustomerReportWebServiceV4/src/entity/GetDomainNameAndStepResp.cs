namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// step defaults to 0 and domainName to empty.
    /// </summary>
    public class GetDomainNameAndStepResp : BaseResponse
    {
        /// <summary>
        /// 一级域名
        /// </summary>
        public string domainName = string.Empty;
        /// <summary>
        /// 步长
        /// </summary>
        public int step = 0;
    }
}

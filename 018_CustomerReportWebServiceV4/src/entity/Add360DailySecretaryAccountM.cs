/*
 * Request with four string fields defaulting to empty, and a response adding a cid that is -1
 * until set.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class Add360DailySecretaryAccountMReq
    {
        public string accName = string.Empty;
        public string accToken = string.Empty;
        public string refreshToken = string.Empty;
        public string clientId = string.Empty;
    }
    public class Add360DailySecretaryAccountMResp : BaseResponse
    {
        public int cid = -1;
    }
}

/*
 * Request of cid, domainName and step with -1 or empty defaults, and a bare BaseResponse reply.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class AddAndUpdateDADomainRequest
    {
        public int cid = -1;
        public string domainName = string.Empty;
        public int step = -1;
    }
    public class AddAndUpdateDADomainResp : BaseResponse
    {
    }
}

/*
 * A request carrying one account name, an empty string by default.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class GetCidByAccnameRequest
    {
        public string accName = string.Empty;
    }
}

/*
 * A request pairing a customer id, default -1, with a src3 string.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class GetCostAndRevBySrc3Request
    {
        public int cid = -1;
        public string src3 = string.Empty;
    }
}

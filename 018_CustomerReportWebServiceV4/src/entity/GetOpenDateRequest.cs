/*
 * A request carrying only a customer id, which defaults to -1.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class GetOpenDateRequest
    {
        public int cid = -1;
    }
}

/*
 * A request holding a customer id and a status, both -1 by default.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class GetAllKeyPagesRequest
    {
        public int cid = -1;
        public int status = -1;
    }
}

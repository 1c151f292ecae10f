/*
 * A BaseResponse subclass returning a single cid, which stays -1 unless set.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class GetCidByAccnameResponse:BaseResponse
    {
        public int cid = -1;
    }
}

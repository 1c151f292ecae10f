/*
 * Request naming a cid and accid, both -1 when unset, with a bare response.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class AddBaiduSubscribeAccountTaskReq
    {
        public int cid = -1;
        public int accid = -1;
    }
    public class AddBaiduSubscribeAccountTaskResp : BaseResponse
    {
    }
}

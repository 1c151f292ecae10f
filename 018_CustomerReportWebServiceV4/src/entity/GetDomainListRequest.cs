/*
 * A request carrying only a customer id, -1 until set.
 */
namespace CustomerReportWebServiceV4.entity
{
    //返回某个客户的域名列表
    public class GetDomainListRequest
    {
        public int cid = -1;
    }
}

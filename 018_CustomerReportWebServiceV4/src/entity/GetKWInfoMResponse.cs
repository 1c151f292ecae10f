/*
 * A BaseResponse subclass whose kwsInfo is a KWsInfo created with it.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class GetKWInfoMResponse : BaseResponse
    {
	    public KWsInfo kwsInfo = new KWsInfo(); // 重点词数据
    }
}

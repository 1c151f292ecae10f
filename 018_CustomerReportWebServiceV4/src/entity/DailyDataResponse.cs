/*
 * A BaseResponse subclass whose value is a DailyData made with it.
 */
namespace CustomerReportWebServiceV4.entity
{
    /**
     * 返回昨日关键词数据
     */
    public class DailyDataResponse : BaseResponse
    {
        public DailyData value = new DailyData();
    }
}

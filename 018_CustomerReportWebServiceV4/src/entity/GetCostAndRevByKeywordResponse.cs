/*
 * A BaseResponse subclass returning keyword rows plus separate account and keyword counts, which
 * start at 0.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetCostAndRevByKeywordResponse : BaseResponse
    {
        // 关键词数据列表
        public List<KWReportDataRes> value = new List<KWReportDataRes>();
        // 刚才已经获取到的账户个数
        public int accCount = 0;
        //刚才获取到的关键词个数
        public int kwCount = 0;
    }
}

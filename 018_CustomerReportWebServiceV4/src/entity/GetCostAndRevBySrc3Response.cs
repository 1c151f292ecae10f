/*
 * A BaseResponse subclass returning KWReportDataRes rows in value, initially empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetCostAndRevBySrc3Response : BaseResponse
    {
        // 关键词数据列表
        public List<KWReportDataRes> value = new List<KWReportDataRes>();
    }
}

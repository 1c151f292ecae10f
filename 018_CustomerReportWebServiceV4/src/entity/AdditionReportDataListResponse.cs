/*
 * A BaseResponse subclass whose value field holds AdditionReportDataRes items, starting empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class AdditionReportDataListResponse:BaseResponse
    {
        public List<AdditionReportDataRes> value = new List<AdditionReportDataRes>();
    }
}

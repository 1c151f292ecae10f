/*
 * A BaseResponse subclass carrying AutoReportDataRes items in value, which starts empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class AutoReportDataListResponse:BaseResponse
    {
        public List<AutoReportDataRes> value = new List<AutoReportDataRes>();
    }
}

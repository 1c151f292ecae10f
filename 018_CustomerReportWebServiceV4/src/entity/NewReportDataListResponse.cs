/*
 * Response holding a list of NewReportDataRes rows, empty at construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class NewReportDataListResponse : BaseResponse
    {
        public List<NewReportDataRes> value = new List<NewReportDataRes>();
    }
}

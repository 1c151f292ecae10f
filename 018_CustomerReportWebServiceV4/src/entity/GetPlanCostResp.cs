/*
 * A BaseResponse subclass returning NewReportDataRes rows in value, initially empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPlanCostResp:BaseResponse
    {
        public List<NewReportDataRes> value = new List<NewReportDataRes>();
    }
}

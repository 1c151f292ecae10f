/*
 * Response whose value list of plan operation results starts empty, not null.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using CustomerReportWebServiceV4;

namespace CustomerReportWebServiceV4.entity
{
    public class PlanOpResultListResponse : BaseResponse
    {
        public List<PlanOpResult> value = new List<PlanOpResult>();
    }
}

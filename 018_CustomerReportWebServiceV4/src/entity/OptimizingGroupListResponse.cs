/*
 * Response whose value list of optimizing groups starts empty, not null.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class OptimizingGroupListResponse : BaseResponse
    {
        public List<OptimizingGroup> value = new List<OptimizingGroup>();
    }
}

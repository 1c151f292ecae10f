/*
 * Response type whose value list of feed plan operation results starts empty, not null.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using CustomerReportWebServiceV4;

namespace CustomerReportWebServiceV4.entity
{
    public class FeedPlanOpResultListResponse : BaseResponse
    {
        public List<FeedPlanOpResult> value = new List<FeedPlanOpResult>();
    }
}

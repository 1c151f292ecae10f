/*
 * Response carrying a list of FennoRix FeedCreativeOpResult items; the list starts empty, not
 * null.
 */
using FennoRix.Entity;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class FeedCreativeOpResultListResponse : BaseResponse
    {
        public List<FeedCreativeOpResult> value = new List<FeedCreativeOpResult>();
    }
}

/*
 * Response holding a list of FennoRix IdeaOpResult objects, empty at construction.
 */
using FennoRix.Entity;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class IdeaOpResultListResponse : BaseResponse
    {
        public List<IdeaOpResult> value = new List<IdeaOpResult>();
    }
}

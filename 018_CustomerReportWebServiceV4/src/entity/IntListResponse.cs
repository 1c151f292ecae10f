/*
 * Response holding a list of ints, empty but non-null at construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class IntListResponse : BaseResponse
    {
        public List<int> value = new List<int>();
    }
}

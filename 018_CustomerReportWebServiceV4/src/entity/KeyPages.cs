/*
 * Request of a cid and page strings, and a response with a count and a PageResult list; nothing
 * here keeps count equal to results.Count.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class KeyPagesRequest
    {
        public int cid = -1;
        public List<string> page = new List<string>();
    }
    public class KeyPagesResponse : BaseResponse
    {
        public int count = 0;
        public List<PageResult> results = new List<PageResult>();
    }
}

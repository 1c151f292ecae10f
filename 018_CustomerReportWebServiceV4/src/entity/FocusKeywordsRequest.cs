/*
 * Request pairing a cid, -1 when unset, with a keyword list created empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class FocusKeywordsRequest
    {
        public int cid = -1;
        public List<string> keywords = new List<string>();
    }
}

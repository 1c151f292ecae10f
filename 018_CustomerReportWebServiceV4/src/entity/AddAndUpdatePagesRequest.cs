/*
 * Request carrying a cid, -1 when unset, and a PageSetDetail list created empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class AddAndUpdatePagesRequest
    {
        public int cid = -1;
        public List<PageSetDetail> pageSetDetail = new List<PageSetDetail>() { };
        public AddAndUpdatePagesRequest() { }
    }
}

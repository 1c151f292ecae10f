/*
 * Top keyword response with three KWsTopInfo lists named for imp, click and cost, all empty at
 * construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetTopKwCostResp : BaseResponse
    {
        public List<KWsTopInfo> impKwList = new List<KWsTopInfo>();
        public List<KWsTopInfo> clickKwList = new List<KWsTopInfo>();
        public List<KWsTopInfo> costKwList = new List<KWsTopInfo>();
    }
}

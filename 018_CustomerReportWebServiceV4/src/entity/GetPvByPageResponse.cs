/*
 * Page PV response split into pcValue, mobValue and totalValue lists, each empty at construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByPageResponse : BaseResponse
    {
        public List<PvPageDataRes> pcValue = new List<PvPageDataRes>();
        public List<PvPageDataRes> mobValue = new List<PvPageDataRes>();
        public List<PvPageDataRes> totalValue = new List<PvPageDataRes>();
    }
}

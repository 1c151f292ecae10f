/*
 * Response holding page PV rows in PagePvList, empty at construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByPageListResponse : BaseResponse
    {
        public List<PvPageDataRes> PagePvList = new List<PvPageDataRes>();
    }
}

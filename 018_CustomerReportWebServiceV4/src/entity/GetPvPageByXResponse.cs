/*
 * Response holding page PV rows in pvPageData, empty at construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvPageByXResponse : BaseResponse
    {
        public List<PvPageDataRes> pvPageData = new List<PvPageDataRes>();
    }
}

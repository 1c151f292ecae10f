/*
 * Response holding a list of PvPageDataRes lists; the outer list starts empty with no inner lists.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByPageAndDateResponse : BaseResponse
    {
        public List<List<PvPageDataRes>> pvPageListList = new List<List<PvPageDataRes>>();
    }
}

/*
 * Hourly sum response with a PvSumInfo list and a PvDetailInfo list, both empty at construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvSumByHourResponse : BaseResponse
    {
        public List<PvSumInfo> pvSumList = new List<PvSumInfo>();
        public List<PvDetailInfo> pvDetailList = new List<PvDetailInfo>();
    }
}

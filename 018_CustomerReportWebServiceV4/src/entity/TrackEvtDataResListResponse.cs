/*
 * Adds a TrackEvtDataRes list named value, starting empty, to BaseResponse.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class TrackEvtDataResListResponse : BaseResponse
    {
        public List<TrackEvtDataRes> value = new List<TrackEvtDataRes>();
    }
}

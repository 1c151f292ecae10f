/*
 * Adds an UpdateTimeInfo list named value, starting empty, to BaseResponse.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class UpdateTimeInfoListResponse : BaseResponse
    {
        public List<UpdateTimeInfo> value = new List<UpdateTimeInfo>();
    }
}

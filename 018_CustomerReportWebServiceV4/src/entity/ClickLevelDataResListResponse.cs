/*
 * A BaseResponse subclass whose value list of ClickLevelDataRes starts empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class ClickLevelDataResListResponse : BaseResponse
    {
        public List<ClickLevelDataRes> value = new List<ClickLevelDataRes>();      
    }
}

/*
 * A BaseResponse subclass carrying ClickLevelDataResV1 items in value, empty by default.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class ClickLevelDataResListResponseV1:BaseResponse
    {
        public List<ClickLevelDataResV1> value = new List<ClickLevelDataResV1>();
    }
}

/*
 * Adds a string list named value, starting empty, to BaseResponse.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class StringListResponse : BaseResponse
    {
        public List<string> value = new List<string>();
    }
}

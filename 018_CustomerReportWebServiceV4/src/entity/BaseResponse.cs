/*
 * Response base: status starts at 1003, oprtime at 0, and errors as an empty list.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class BaseResponse
    {
        public int status = 1003;

        // 接口运行时间
        public double oprtime = 0.0;

        public List<WebServiceError> errors = new List<WebServiceError>();
    }
}

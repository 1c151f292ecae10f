/*
 * Response carrying one string; value starts empty, not null.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class StringResponse : BaseResponse
    {
        public string value = String.Empty;
    }
}

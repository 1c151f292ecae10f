/*
 * errorCode starts at 1003 and errmsg starts empty until they are set.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class WebServiceError
    {
        public Int32 errorCode = 1003;
        public String errmsg = "";
    }
}

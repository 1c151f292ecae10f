/*
 * Response holding PvUAInfo rows in pvUAList, empty at construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByUAResponse : BaseResponse
    {
        public List<PvUAInfo> pvUAList = new List<PvUAInfo>();
    }
}

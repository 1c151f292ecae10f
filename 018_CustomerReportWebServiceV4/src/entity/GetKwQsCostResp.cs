/*
 * A BaseResponse subclass returning KwQsInfo entries in KwQsInfoList, initially empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetKwQsCostResp : BaseResponse
    {
        public List<KwQsInfo> KwQsInfoList = new List<KwQsInfo>();
    }
}

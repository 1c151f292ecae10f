using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    /**
     * 返回某个客户的域名列表
     */
    public class GetDomainListResponse : BaseResponse
    {
        //域名列表
        public List<String> value = new List<string>();
    }
}

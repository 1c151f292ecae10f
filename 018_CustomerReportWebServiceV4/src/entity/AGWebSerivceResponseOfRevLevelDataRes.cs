/*
 * Carries a RevLevelDataRes list. The list is created empty with each instance, so readers get
 * zero items, not null, until a setter call.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;

namespace CustomerReportWebServiceV4.entity
{
    //返回RevLevelDataRes列表
    public class AGWebSerivceResponseOfRevLevelDataRes : AGWebSerivceResponse
    {
        private List<RevLevelDataRes> resultList = new List<RevLevelDataRes>();
        public  List<RevLevelDataRes> ResultList
        {
            get
            {
                return this.resultList;
            }
            set
            {
                this.resultList = value;
            }
        }
    }
}

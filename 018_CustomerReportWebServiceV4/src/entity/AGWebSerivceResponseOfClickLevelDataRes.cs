/*
 * Holds a ClickLevelDataRes list. The list is created empty with each instance, and the setter
 * swaps in the caller's list reference without copying it.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;

namespace CustomerReportWebServiceV4.entity
{
    //返回ClickLevelDataRes列表
    public class AGWebSerivceResponseOfClickLevelDataRes : AGWebSerivceResponse
    {
        private List<ClickLevelDataRes> resultList = new List<ClickLevelDataRes>();
        public  List<ClickLevelDataRes> ResultList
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

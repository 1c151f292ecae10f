/*
 * Carries a list of integers. A new instance returns an empty list, not null, until the setter
 * replaces it.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;

namespace CustomerReportWebServiceV4.entity
{
    //返回整数列表
    public class AGWebSerivceResponseOfIntegerList : AGWebSerivceResponse
    {
        private List<int> resultList = new List<int>();
        public  List<int> ResultList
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

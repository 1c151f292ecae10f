/*
 * Holds a list of strings. ResultList starts empty, and the setter stores the caller's list, null
 * included, without copying it.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;

namespace CustomerReportWebServiceV4.entity
{
    //返回字符串数组列表
    public class AGWebSerivceResponseOfStringList : AGWebSerivceResponse
    {
        private List<string> resultList = new List<string>();
        public  List<string> ResultList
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

/*
 * Adds a list of Account objects to AGWebSerivceResponse. The list starts empty, so it is non-null
 * until a caller assigns null through the setter.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    // 返回Account对象和List<Account>
    public class AGWebSerivceResponseOfAccount : AGWebSerivceResponse
    {
        private List<Account> resultList = new List<Account>();
        public  List<Account> ResultList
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

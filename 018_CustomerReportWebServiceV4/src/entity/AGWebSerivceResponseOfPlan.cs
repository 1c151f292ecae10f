/*
 * Holds Plan objects. ResultList starts as a new empty list, and the setter stores the given
 * reference unchanged.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    // 返回Plan对象和List<Plan>
    public class AGWebSerivceResponseOfPlan : AGWebSerivceResponse
    {
        private List<Plan> resultList = new List<Plan>();
        public  List<Plan> ResultList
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

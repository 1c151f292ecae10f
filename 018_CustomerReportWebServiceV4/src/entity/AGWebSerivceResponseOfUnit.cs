/*
 * Holds Unit objects. The list starts empty, and assigning ResultList swaps the stored reference
 * rather than merging items.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    // 返回Unit对象和List<Unit>
    public class AGWebSerivceResponseOfUnit : AGWebSerivceResponse
    {
        private List<Unit> resultList = new List<Unit>();
        public  List<Unit> ResultList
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

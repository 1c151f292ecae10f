/*
 * Holds Keyword objects. ResultList begins empty, and assigning it replaces the list held, so
 * later changes to the assigned list show through here.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    // 返回Keyword对象和List<Keyword>
    public class AGWebSerivceResponseOfKeyword : AGWebSerivceResponse
    {
        private List<Keyword> resultList = new List<Keyword>();
        public  List<Keyword> ResultList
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

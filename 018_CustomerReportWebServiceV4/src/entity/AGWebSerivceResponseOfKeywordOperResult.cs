/*
 * Holds KeywordOpResult items. The list is created empty per instance, and the setter keeps the
 * caller's list object, so both sides share one list after assignment.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    // 返回KeywordOperResult对象和List<KeywordOperResult>
    public class AGWebSerivceResponseOfKeywordOperResult : AGWebSerivceResponse
    {
        private List<KeywordOpResult> resultList = new List<KeywordOpResult>();
        public  List<KeywordOpResult> ResultList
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

/*
 * Holds IdeaOpResult items. ResultList starts empty, and the setter replaces the whole list
 * reference with the one supplied rather than adding items.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    // 返回IdeaOperResult对象和List<IdeaOperResult>
    public class AGWebSerivceResponseOfIdeaOperResult : AGWebSerivceResponse
    {
        private List<IdeaOpResult> resultList = new List<IdeaOpResult>();
        public  List<IdeaOpResult> ResultList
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

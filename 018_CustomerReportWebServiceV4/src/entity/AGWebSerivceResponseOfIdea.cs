/*
 * Holds a list of Idea objects. ResultList starts as an empty list, and its setter stores whatever
 * reference it is given, null included.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    // 返回Idea对象和List<Idea>
    public class AGWebSerivceResponseOfIdea : AGWebSerivceResponse
    {
        private List<Idea> resultList = new List<Idea>();
        public  List<Idea> ResultList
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

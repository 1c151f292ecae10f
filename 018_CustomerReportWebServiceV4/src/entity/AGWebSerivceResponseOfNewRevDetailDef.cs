/*
 * Carries NewRevDetailDef entries. ResultList is never null on a fresh instance, but the setter
 * accepts null and stores it as given.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;

namespace CustomerReportWebServiceV4.entity
{
    //返回NewRevDetailDef列表
    public class AGWebSerivceResponseOfNewRevDetailDef : AGWebSerivceResponse
    {
        private List<NewRevDetailDef> resultList = new List<NewRevDetailDef>();
        public  List<NewRevDetailDef> ResultList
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

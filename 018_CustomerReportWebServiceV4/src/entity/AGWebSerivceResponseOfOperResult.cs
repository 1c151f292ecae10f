/*
 * Holds OpResult items, named with their full namespace so the type resolves to
 * FennoRix.Entity.OpResult whatever the imported namespaces contain. The list starts empty.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;
using FennoRix.Util;

namespace CustomerReportWebServiceV4.entity
{
    // 返回OperResult对象和List<OperResult>
    public class AGWebSerivceResponseOfOperResult : AGWebSerivceResponse
    {
        private List<FennoRix.Entity.OpResult> resultList = new List<FennoRix.Entity.OpResult>();
        public  List<FennoRix.Entity.OpResult> ResultList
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

/*
 * Pairs the base response with a NewReportDataRes list. The list starts empty, so a response built
 * without data still returns an empty list rather than null.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    // 返回NewReportDataRes对象和List<NewReportDataRes>
    public class AGWebSerivceResponseOfNewReportDataRes : AGWebSerivceResponse
    {
        private List<NewReportDataRes> resultList = new List<NewReportDataRes>();
        public  List<NewReportDataRes> ResultList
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

/*
 * Carries UnitOpResult items. ResultList starts as an empty list per instance, and the setter
 * keeps the reference it receives, so null can be stored.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    // 返回UnitOperResult对象和List<UnitOperResult>
    public class AGWebSerivceResponseOfUnitOperResult : AGWebSerivceResponse
    {
        private List<UnitOpResult> resultList = new List<UnitOpResult>();
        public  List<UnitOpResult> ResultList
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

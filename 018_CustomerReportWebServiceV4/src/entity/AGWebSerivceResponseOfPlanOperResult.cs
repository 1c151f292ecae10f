/*
 * Carries PlanOpResult items. The list is empty on construction, and the setter replaces it
 * wholesale with the caller's list reference.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    // 返回PlanOperResult对象和List<PlanOperResult>
    public class AGWebSerivceResponseOfPlanOperResult : AGWebSerivceResponse
    {
        private List<PlanOpResult> resultList = new List<PlanOpResult>();
        public  List<PlanOpResult> ResultList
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

/*
 * A cost request with cid, accid and device at -1 and both dates at DateTime.MinValue until set.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 获取推广位数据请求
    /// </summary>
    public class GetPlanCostReq
    {
        public int cid = -1;
        public int accid = -1;
        public int device = -1;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
    }
}

/*
 * Holds daily, weekly and monthly report lists; all three start null, not empty, until assigned.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    //返回给客户端的自动化报告结果列表
    public class AutoReportList
    {
        public List<AutoReportDataRes> dailyReportList = null;
        public List<AutoReportDataRes> weekReportList = null;
        public List<AutoReportDataRes> monthReportList = null;
    }
}

/*
 * Query options for automated reports. The constructor sets reportType and channeltype to -1 and
 * dateLine to DateTime.MinValue.Date.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    //查询自动化报表参数
    public class AutoReportOption
    {
        public int reportType;	//报表类型
        public DateTime dateLine;//日期
        public int channeltype; //渠道类型
        
        public AutoReportOption()
        {
            reportType = -1;
            dateLine = DateTime.MinValue.Date;
            channeltype = -1;
        }
    }
}

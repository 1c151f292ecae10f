/*
 * A serializable record of one automated report. The constructor sets ids and status to -1,
 * strings to null and dates to DateTime.MinValue, with device PC.
 */
using System;
namespace CustomerReportWebServiceV4.entity
{
    //自动化报告查询返回结果
    [Serializable]
    public class AutoReportDataRes
    {
	    public int cid;
	    public int channeltype;//渠道类型
	    public int reporttype;//报告类型
	    public DateTime dateline;//自动化报告数据日期(起始日期)
        /// <summary>
        /// AutoDevice numbers follow declaration order: PC is 0, MOBILE 1 and ALL 2.
        /// </summary>
        public enum AutoDevice
        {
            PC = 0,
            MOBILE,
            ALL,
        }
        public AutoDevice device;	//设备
	    public string fileurl;//自动化报告获取URL
	    public int reportStatus;
	    public string description;
	    public DateTime createtime;
	    public DateTime updatetime;

        public AutoReportDataRes()
        {
            cid = -1;
            channeltype = -1;
            reporttype = -1;
            dateline = DateTime.MinValue.Date;
            device = AutoDevice.PC;
            // fileurl and description start null, not empty, so readers must check them.
            fileurl = null;
            reportStatus = -1;
            description = null;
            createtime = DateTime.MinValue;
            updatetime = DateTime.MinValue;
        }
    }
}

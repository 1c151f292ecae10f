/*
 * Describes an account report query and its result rows. AccoutReportOption selects the grouping
 * level, time bucket, device, date range and optional id lists. Its constructor defaults to ACCID,
 * DAY, PC and isSUM false, with the full DateTime range and null lists. AccReportDataListResponse
 * carries the rows. Each row is an AccReportDataRes whose ids default to -1 and whose counters
 * default to 0.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class AccoutReportOption
    {
        /// <summary>
        /// The members of these three enums carry explicit values 0 to 3, so a level passed or
        /// stored as an integer keeps its meaning only while these numbers stay fixed.
        /// </summary>
        public enum ACC_STAT_LEVEL
        {
            ACCID = 0,
            MEDIA = 1,
            CHANNEL = 2,
            CHANNELTYPE = 3,
        }
        public enum ACC_TIME_LEVEL
        {
            DAY = 0,
            WEEK = 1,
            MONTH = 2,
            SUM = 3,
        }
        public enum Device
        {
            PC = 0,
            MOBILE = 1,
            ALL_IN_ONE = 2,
            ALL_IN_TWO = 3, 
        }
        public ACC_STAT_LEVEL statLevel;

        public ACC_TIME_LEVEL timeLevel;

        public DateTime startDate;

        public DateTime endDate;

        public Device device;
        public bool isSUM;

        public List<int> accidList;  //多账户情况下，用来表示账户列表

        public List<int> mediaIdList;  //多媒体账户情况下，用来表示媒体账户列表

        public List<int> channelIdList;  //多渠道账户情况下，用来表示渠道账户列表

        public AccoutReportOption()
        {
            this.statLevel = ACC_STAT_LEVEL.ACCID;
            this.timeLevel = ACC_TIME_LEVEL.DAY;
            // Date strips the time part, so endDate is midnight at the start of DateTime's last
            // day rather than MaxValue itself.
            this.startDate = DateTime.MinValue.Date;
            this.endDate = DateTime.MaxValue.Date;
            this.device = Device.PC;
            this.isSUM = false;
            // The id lists start null, not empty, so readers need a null check before enumerating
            // them.
            this.accidList = null;
            this.mediaIdList = null;
            this.channelIdList = null;
        }

    }

    public class AccReportDataListResponse : BaseResponse
    {
        /// <summary>
        /// Created empty, so value is never null on a new response and rows can be added directly.
        /// </summary>
        public List<AccReportDataRes> value = new List<AccReportDataRes>();
    }

    public class AccReportDataRes
    {
        public string channeltypename;  //渠道类型
        public int channeltypeid;  //渠道类型
        public string channelname; //渠道
        public string medianame; //媒体
        public DateTime startDate;
        public DateTime endDate;
        public DateTime startDiff;
        public DateTime endDiff;
        public int channelid; //渠道账户ID
        public int medialid; //媒体账户ID
        public int cid;
        public string accname; //账户名称
        public int accid;  //账户ID
        public int imp; //展现
        public double cost; //消费
        public int click; //点击
        public double cpc; //平均点击价格
        public double ctr; // 点击率
        public double roi; //投资回报率
        public double orev; // 原始订单金额
        public double[] rev;  //订单金额


        public int impCount; // 展现数
        public int clickCount; // 点击数
        public DateTime createTime;
        public DateTime updateTime;

        public AccoutReportOption.Device device;
        public AccReportDataRes()
        {
            this.channeltypename = null;
            // -1 marks the ids and channeltypeid as unset, distinct from a real 0; counters and
            // rates start at 0 and rev stays null.
            this.channeltypeid = -1;
            this.channelname = null;
            this.medianame = null;
            this.startDate = DateTime.MinValue.Date;
            this.endDate = DateTime.MinValue.Date;
            this.startDiff = DateTime.MinValue.Date;
            this.endDiff = DateTime.MinValue.Date;
            this.channelid = -1;
            this.medialid = -1;
            this.cid = -1;
            this.accname = null;
            this.accid = -1;
            this.imp = 0;
            this.cost = 0;
            this.click = 0;
            // cpc, ctr and roi are stored values; nothing in this class recomputes them from cost,
            // click or imp.
            this.cpc = 0;
            this.ctr = 0;
            this.roi = 0;
            this.orev = 0;
            this.rev = null;
            this.impCount = 0;
            this.clickCount = 0;
            this.createTime = DateTime.MinValue.Date;
            this.updateTime = DateTime.MinValue.Date;
            this.device = AccoutReportOption.Device.PC;
        }
    }
}

using System.Collections.Generic;
using System;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 报表查询参数类
    /// </summary>
    public class ReportOption
    {
        //设备类型
        //if this device is 2,then the data analyzed is only mobile type parameters.otherwise,1 for pc and 3 for total sum.
        public int device = 2;
        //客户ID
        public int accid = -1;
        //用户ID
        public int uid = -1;

        /// <summary>
        /// 统计级别枚举
        /// </summary>
        public enum STAT_LEVEL
        {
            /// <summary>
            /// These numbers are fixed values and may be stored or sent over the wire. MEDIA and
            /// CHANNEL, 7 and 8, must stay equal to the same levels in
            /// NetReportOption.NET_STAT_LEVEL.
            /// </summary>
            ACCID = 0,
            AD1 = 1,
            AD2 = 2,
            AD3 = 3,
            UID = 4,
            IDEA = 5,
            SEARCHWORD=6,
            MEDIA=7,
            CHANNEL=8,
            UIDKEYWORD=9,
            UIDIDEA=10,
            FEED=11
        };

        /// <summary>
        /// 时间级别枚举
        /// </summary>
        public enum TIME_LEVEL
        {
            /// <summary>
            /// The numbers are fixed values. WEEK2 was added as 4 after SUM so the earlier numbers
            /// did not move. Keep them equal to NetReportOption.NET_TIME_LEVEL.
            /// </summary>
            DAY = 0,
            WEEK = 1,
            MONTH = 2,
            SUM = 3,
            WEEK2 = 4
        };

        /// <summary>
        /// 过滤参数类型枚举
        /// </summary>
        public enum STAT_FILTER_TYPE { IMP = 0, CLICK = 1, COST = 2, CPC = 3, REV1 = 4, REV2 = 5, REV3 = 6, OREV = 7, CTR = 8,ROI=9 };

        //统计级别
        public STAT_LEVEL reportStatLevel = STAT_LEVEL.AD3;

        //计划级别
        public STAT_LEVEL reportOptSetStatLevel = STAT_LEVEL.AD3;

        //时间级别
        public TIME_LEVEL reportTimeLevel = TIME_LEVEL.DAY;

        //开始日期
        public DateTime startDate = DateTime.MinValue.Date;

        //开始结束
        public DateTime endDate = DateTime.MaxValue.Date;

        //一级过滤项
        public List<string> src1FilterList = null;

        //二级过滤项
        public List<string> src2FilterList = null;

        //三级过滤项
        public List<string> src3FilterList = null;

        // 创意列表
        public List<string> ideaFilterList = null;

        //三级过滤项
        public List<string> des4FilterList = null;

        //三级过滤项
        public List<string> des5FilterList = null;

        // 日期判断方式
        public int revDateMode = 1;//0,表示按折算日期查询；1或者其他，表示按点击日期查询

        ///匹配类型
        public int matchType = -1;

        /// <summary>
        /// 目标转化查询字段
        /// </summary>
        public List<string> attriSet = new List<string>();

        /// <summary>
        /// 用户ID
        /// </summary>
        public List<int> accidList = null;

        /// <summary>
        /// 客户ID
        /// </summary>
        public List<int> uidList = null;

        /// <summary>
        /// 账户ID，searching alliance 合并
        /// </summary>
        public List<string> mediaIdList = null;

        /// <summary>
        /// 账户ID，searching alliance 合并
        /// </summary>
        public List<string> channelIdList = null;

        /// <summary>
        /// 需要显示的列，20130415
        /// </summary>
        public List<string> columnList = new List<string>();


    }
}

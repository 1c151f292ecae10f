using System.Collections.Generic;
using System;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 广告网络报表查询参数类
    /// </summary>
    public class NetReportOption
    {

        //客户ID
        public int accid=-1;

        //媒体ID（site + board ）
        public List<string> WebSiteList { set; get; }

        // 需要查询的设备类型，1 pc， 2 移动
        public int device = 2;

        /// <summary>
        /// 广告网络报表统计级别枚举
        /// 0 账户 1 一级 2 二级 3 三级 4 媒体 5 栏位
        /// </summary>
        public enum NET_STAT_LEVEL
        {
            /// <summary>
            /// These numbers match ReportOption.STAT_LEVEL, so 4 to 6 are left out and MEDIA and
            /// CHANNEL stay at 7 and 8.
            /// </summary>
            ACCID = 0,
            AD1 = 1,
            AD2 = 2,
            AD3 = 3,
            MEDIA = 7,
            CHANNEL = 8
        }

        /// <summary>
        /// 统计级别枚举
        /// </summary>
        public enum NET_TIME_LEVEL
        {
            /// <summary>
            /// These numbers are the same as ReportOption.TIME_LEVEL and must stay in line with it.
            /// </summary>
            DAY = 0,
            WEEK = 1,
            MONTH = 2,
            SUM = 3,
            WEEK2 = 4
        }

        //统计级别
        public NET_STAT_LEVEL reportStatLevel = NET_STAT_LEVEL.AD3;

        //时间级别
        public NET_TIME_LEVEL reportTimeLevel = NET_TIME_LEVEL.DAY;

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

        //四级过滤项
        public List<string> ideaFilterList = null;

        //五级过滤项
        public List<string> des4FilterList = null;

        //六级过滤项
        public List<string> des5FilterList = null;

        //日期模式,0：按点击日期归属（报表默认）；1：按折算日期归属（仅SEM报表）
        public int revDateMode = 1;       

        /// <summary>
        /// 用户ID
        /// </summary>
        public List<int> accidList = null;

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

/*
 * A request for keyword cost and revenue. Both lists start null and both dates at
 * DateTime.MinValue, so nothing is filled in by default.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetCostAndRevByKeywordRequest
    {
        /// <summary>
        /// The statistic levels number 0 to 3 in order, so the default AD3 is 2.
        /// </summary>
        public enum KW_STAT_LEVEL
        {
            ALL, // 按客户ALL
            MEDIA, // 按账户
            AD3, // 按推广位
            SRC3 // 按页面		
        }

        /// <summary>
        /// DAY is 0 and SUM is 1; SUM is the default.
        /// </summary>
        public enum KW_TIME_LEVEL
        {
            DAY,  // 天
            SUM   // 全部
        }

        public int cid = -1;
        public List<string> keywordList = null; // 搜索词列表
        public List<string> src3List = null; // 推广位列表
        public DateTime startDate = DateTime.MinValue; // 起始日期
        public DateTime endDate = DateTime.MinValue; // 结束日期
        public KW_STAT_LEVEL reportStatLevel = KW_STAT_LEVEL.AD3;
        public KW_TIME_LEVEL reportTimeLevel = KW_TIME_LEVEL.SUM;
    }
}

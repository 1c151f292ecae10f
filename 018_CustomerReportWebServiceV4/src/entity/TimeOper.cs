using System;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// Returns the absolute gap between two times in seconds, despite the method name. For example,
    /// begin 10:00:30 and end 10:00:00 give 30, and equal times give 0.
    /// </summary>
    public class TimeOper
    {
        /// <summary>
        /// 计算两个时间相差的秒数
        /// </summary>
        public static double GetDuringMilliseconds(DateTime beginTime, DateTime endTime)
        {
            TimeSpan timeSpan = TimeSpan.MinValue;

            // Taking the later time minus the earlier one keeps the result non-negative whatever
            // the argument order.
            if (endTime > beginTime)
                timeSpan = endTime - beginTime;
            else
                timeSpan = beginTime - endTime;

            return timeSpan.TotalSeconds;
        }
    }
}

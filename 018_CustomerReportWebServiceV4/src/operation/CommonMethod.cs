using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Helpers of the report builders: the period a report row stands for, and ints as strings
    /// (for List&lt;int&gt;.ConvertAll when accid lists are joined into SQL).
    /// </summary>
    public class CommonMethod
    {
        /// <summary>
        /// The first and last day of the period of option.reportTimeLevel that holds date, cut to
        /// option.startDate..option.endDate: a day, an ISO week (Monday to Sunday, as the SQL's
        /// DATE_FORMAT '%x-%v' groups), a calendar month, or the whole range for SUM.
        /// </summary>
        public List<DateTime> GetStartAndEnd(DateTime date, ReportOption option)
        {
            return GetStartAndEnd(date, option.reportTimeLevel, option.startDate, option.endDate);
        }

        /// <summary>The same for the network reports (NET_TIME_LEVEL has TIME_LEVEL's numbers).</summary>
        public List<DateTime> GetStartAndEnd(DateTime date, NetReportOption option)
        {
            return GetStartAndEnd(date, (ReportOption.TIME_LEVEL)(int)option.reportTimeLevel, option.startDate, option.endDate);
        }

        private static List<DateTime> GetStartAndEnd(DateTime date, ReportOption.TIME_LEVEL level, DateTime startDate, DateTime endDate)
        {
            DateTime day = date.Date;
            DateTime start = day;
            DateTime end = day;
            switch (level)
            {
                case ReportOption.TIME_LEVEL.WEEK:
                case ReportOption.TIME_LEVEL.WEEK2:
                    start = day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
                    end = start.AddDays(6);
                    break;
                case ReportOption.TIME_LEVEL.MONTH:
                    start = new DateTime(day.Year, day.Month, 1);
                    end = start.AddMonths(1).AddDays(-1);
                    break;
                case ReportOption.TIME_LEVEL.SUM:
                    start = startDate.Date;
                    end = endDate.Date;
                    break;
            }
            return Clip(start, end, startDate, endDate);
        }

        /// <summary>
        /// The same for the PV and keyword reports, whose level comes as "DAY" or "SUM": the day of
        /// date, or startDate..endDate.
        /// </summary>
        public List<DateTime> GetPvStartAndEnd(DateTime date, DateTime startDate, DateTime endDate, string timeLevel)
        {
            if (timeLevel == "SUM")
            {
                return Clip(startDate.Date, endDate.Date, startDate, endDate);
            }
            return Clip(date.Date, date.Date, startDate, endDate);
        }

        public string IntToString(int i)
        {
            return i.ToString();
        }

        private static List<DateTime> Clip(DateTime start, DateTime end, DateTime from, DateTime to)
        {
            if (start < from.Date)
            {
                start = from.Date;
            }
            if (end > to.Date)
            {
                end = to.Date;
            }
            return new List<DateTime> { start, end };
        }
    }
}

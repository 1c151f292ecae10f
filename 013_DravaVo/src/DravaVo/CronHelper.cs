/*
 * Builds Quartz cron strings for hourly, daily, weekly and monthly schedules, and turns such
 * strings back into a Chinese sentence or a CronDescripton of integer lists. The Build methods
 * always put 0 in the seconds field and use Quartz's CronExpression only as a validator. On
 * success they return the built string, on failure the exception message, so callers get a string
 * either way. The two readers split on single spaces and index fields 0 to 5, so they need at
 * least six fields.
 */
using System;
using System.Collections.Generic;
using Quartz;

namespace DravaVo
{
    public class CronHelper
    {
        /// <summary>
        /// Example: minute "30" and hour "8" give "0 30 8 * * ?", firing every day at 08:30.
        /// Day-of-week is '?' because Quartz does not allow both day fields to be set.
        /// </summary>
        public static string BuildDayCronString(string minute, string hour)
        {
            string cronExp = "0 ";
            cronExp = cronExp + minute + " " + hour + " * * ?";
            try
            {
                // The parsed expression is discarded; constructing it only checks the syntax, and
                // a parse error lands in the catch below.
                CronExpression exp = new CronExpression(cronExp);
                return cronExp;
            }
            catch(Exception ex)
            {
                // On invalid input the exception message is returned in the same string slot a
                // valid expression would use.
                return ex.Message;
            }
        }

        /// <summary>
        /// Example: minute "0", hour "9" and weekday "2" give "0 0 9 ? * 2". Day-of-month is '?'
        /// here, and weekday uses Quartz numbering where 1 is Sunday, so 2 is Monday.
        /// </summary>
        public static string BuildWeekCronString(string minute, string hour, string weekday)
        {
            string cronExp= "0 ";
            cronExp = cronExp + minute + " " + hour + " ? * " + weekday;
            try
            {
                CronExpression exp = new CronExpression(cronExp);
                return cronExp;
            }
            catch(Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Example: minute "15" gives "0 15 * * * ?", firing at quarter past every hour.
        /// </summary>
        public static string BuildHourCronString(string minute)
        {
            string cronExp= "0 ";
            cronExp = cronExp + minute + " * * * ?";
            try
            {
                CronExpression exp = new CronExpression(cronExp);
                return cronExp;
            }
            catch(Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Example: minute "0", hour "6" and day "1" give "0 0 6 1 * ?", firing at 06:00 on the
        /// first of each month.
        /// </summary>
        public static string BuildMonthCronString(string minute, string hour, string day)
        {
            string cronExp = "0 ";
            cronExp = cronExp + minute + " " + hour + " " + day + " * ?";
            try
            {
                CronExpression exp = new CronExpression(cronExp);
                return cronExp;
            }
            catch(Exception ex)
            {
                return ex.Message;
            }
        }

        public static String CronToString(String CronStr)
        {
            // Fields beyond the sixth, such as a year, are ignored; fewer than six fields throws
            // IndexOutOfRangeException, and the seconds field is read but never used.
            String[] splitCron = CronStr.Split(' ');
            String Second = splitCron[0];
            // A bare '*' becomes the word for every; lists, ranges and '?' pass through as
            // written.
            String Minute = splitCron[1] == "*" ? "每" : splitCron[1];
            String Hour = splitCron[2] == "*" ? "每" : splitCron[2];
            String Day = splitCron[3] == "*" ? "每" : splitCron[3];
            String Month = splitCron[4] == "*" ? "每" : splitCron[4];
            String Week = splitCron[5] == "*" ? "每" : splitCron[5];
            String WeekdayString = "";
            // Only a single weekday number from 1 to 7 maps to a day name, with 1 as Sunday as in
            // Quartz. Lists, '?' and anything else fall to the default.
            switch (Week)
            {
                case "1":
                    WeekdayString = "周日";
                    break;
                case "2":
                    WeekdayString = "周一";
                    break;
                case "3":
                    WeekdayString = "周二";
                    break;
                case "4":
                    WeekdayString = "周三";
                    break;
                case "5":
                    WeekdayString = "周四";
                    break;
                case "6":
                    WeekdayString = "周五";
                    break;
                case "7":
                    WeekdayString = "周六";
                    break;  
                default:
                    WeekdayString = "每";
                    break;
            }
            String sCronStr = String.Empty;
            // A '?' weekday means the schedule is by day of month, so the sentence uses month and
            // day; otherwise it uses month and weekday name. Example: "0 30 8 ? * 2" gives month
            // 每, weekday 周一, hour 8, minute 30.
            if (Week == "?")
            {
                sCronStr = "task 将于" + Month + "月 " + Day + "日 " + Hour + "时 " + Minute + "分执行 ";
            }
            else
                sCronStr = "task 将于" + Month + "月 " + WeekdayString + " " + Hour + "时 " + Minute + "分执行 ";


            return sCronStr;
        }

        /// <summary>
        /// Each field is expected to be '*' (left as an empty list), a single number or a comma
        /// list. Ranges, steps and names such as MON make Convert.ToInt32 throw FormatException.
        /// </summary>
        public static CronDescripton CronToCronDescription(string cronStr)
        {
            CronDescripton result = new CronDescripton();
            String[] splitCron = cronStr.Split(' ');
            String Second = splitCron[0];
            String Minute = splitCron[1];
            String Hour = splitCron[2];
            String Day = splitCron[3];
            String Month = splitCron[4];
            String Week = splitCron[5];

            List<int> Minutes = new List<int>();
            List<int> Hours = new List<int>();
            List<int> Days = new List<int>();
            List<int> Months = new List<int>();
            List<DayOfWeek> Weeks = new List<DayOfWeek>();

            // Unlike day and weekday, minute, hour and month do not accept '?'; a '?' there
            // reaches Convert.ToInt32 and throws.
            if (Minute != "*")
            {
                if (Minute.Contains(","))
                {
                    String[] tsplit = Minute.Split(',');
                    foreach (String part in tsplit)
                    {
                        Minutes.Add(Convert.ToInt32(part));
                    }
                }
                else
                {
                    Minutes.Add(Convert.ToInt32(Minute));
                }
            }
            if (Hour != "*")
            {
                if (Hour.Contains(","))
                {
                    String[] tsplit = Hour.Split(',');
                    foreach (String part in tsplit)
                    {
                        Hours.Add(Convert.ToInt32(part));
                    }
                }
                else
                {
                    Hours.Add(Convert.ToInt32(Hour));
                }
            }
            if (Day != "*" && Day != "?")
            {
                if (Day.Contains(","))
                {
                    String[] tsplit = Day.Split(',');
                    foreach (String part in tsplit)
                    {
                        Days.Add(Convert.ToInt32(part));
                    }
                }
                else
                {
                    Days.Add(Convert.ToInt32(Day));
                }
            }
            if (Month != "*")
            {
                if (Month.Contains(","))
                {
                    String[] tsplit = Month.Split(',');
                    foreach (String part in tsplit)
                    {
                        Months.Add(Convert.ToInt32(part));
                    }
                }
                else
                {
                    Months.Add(Convert.ToInt32(Month));
                }
            }
            if (Week != "*" && Week != "?")
            {
                // Quartz counts Sunday as 1 while DayOfWeek counts Sunday as 0, so 1 is
                // subtracted: "2" becomes DayOfWeek.Monday.
                if (Week.Contains(","))
                {
                    String[] tsplit = Week.Split(',');
                    foreach (String part in tsplit)
                    {                        
                        //Sun 0
                        Weeks.Add((DayOfWeek)Convert.ToInt32(part)-1);
                    }
                }
                else
                {                    
                    //Sun 0
                    Weeks.Add((DayOfWeek)Convert.ToInt32(Week) - 1);
                }
            }

            // The type follows the first restricted field in the order month, weekday, day, hour.
            // "0 0 9 ? * 2" has a weekday, so it is Weekly. "0 15 * * * ?" restricts only the
            // minute, so Type is left unset.
            if (Months.Count > 0)
                result.Type = CronTriggerType.Yearly;
            else if (Weeks.Count > 0)
                result.Type = CronTriggerType.Weekly;
            else if (Days.Count > 0)
                result.Type = CronTriggerType.Monthly;
            else if (Hours.Count > 0)
                result.Type = CronTriggerType.Daily;

            // An empty list in any of these properties means that field was unrestricted ('*' or
            // '?').
            result.Minutes = Minutes;
            result.Hours = Hours;
            result.Day = Days;
            result.Month = Months;
            result.Week = Weeks;

            return result;
        }
    }
}

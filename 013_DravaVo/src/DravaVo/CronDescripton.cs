/*
 * Plain data holder for a cron schedule split into parts: a trigger type plus lists of hours,
 * minutes, months, weekdays and days. Every list starts null, so callers must set or check it
 * before use.
 */
using System;
using System.Collections.Generic;

namespace DravaVo {
    public class CronDescripton {
        private CronTriggerType type;
        public  CronTriggerType Type {
            get { return type; }
            set { type = value; }
        }
        private List<int> hours;
        public List<int> Hours {
            get { return hours; }
            set { hours = value; }
        }
        private List<int> minutes;

        public List<int> Minutes {
            get { return minutes; }
            set { minutes = value; }
        }
        private List<int> month;

        public List<int> Month {
            get { return month; }
            set { month = value; }
        }
        /// <summary>
        /// Weekdays use System.DayOfWeek, where Sunday is 0 and Saturday 6.
        /// </summary>
        private List<DayOfWeek> week;

        public List<DayOfWeek> Week {
            get { return week; }
            set { week = value; }
        }
        private List<int> day;

        public List<int> Day {
            get { return day; }
            set { day = value; }
        }
    }
}

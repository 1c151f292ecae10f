/*
 * Cron-based trigger record holding its key, task config key, time window, cron string,
 * dependencies and fire times, and working out fire times from the cron string with Quartz's
 * CronExpression. GetFireTimeAfter does one cron step; GetNextFireTimeByMisFireInstruction picks
 * where to step from by misfire instruction and turns any time past EndTime into
 * SchedConst.STOP_DATETIME. Triggers sort by NextFireTime.
 */
using DravaVo.Util;
using System;
using System.Collections.Generic;
using Quartz;

namespace DravaVo {
    class CronTrigger : ITrigger {
        private const int type = Entity.TriggerType.CRON;
        public const int MAX_CAL_TIME = 100;

        public int Type {
            get {
                return type;
            }
        }

        private SchedKey trigKey = null;
        public SchedKey TrigKey {
            get { return trigKey; }
            set { trigKey = value; }
        }

        private string taskConfKey = null;
        public string TaskConfKey {
            get { return taskConfKey; }
            set { taskConfKey = value; }
        }

        private DateTime startTime = DateTime.MinValue;
        public DateTime StartTime {
            get { return startTime; }
            set { startTime = value; }
        }

        private DateTime endTime = DateTime.MaxValue;
        public DateTime EndTime {
            get { return endTime; }
            set { endTime = value; }
        }

        private string cronStr = null;
        public string CronStr {
            get { return cronStr; }
            set { cronStr = value; }
        }

        private List<Entity.TriggerDependency> trigDepList = null;
        public List<Entity.TriggerDependency> TrigDepList {
            get { return trigDepList; }
            set { trigDepList = value; }
        }

        private int misfireInstruction = 0;
        public int MisfireInstruction {
            get { return misfireInstruction; }
            set { misfireInstruction = value; }
        }

        /// <summary>
        /// Both fire times start at SchedConst.NULL_DATETIME until callers set them; the misfire
        /// logic steps forward from prevFireTime.
        /// </summary>
        private DateTime prevFireTime = SchedConst.NULL_DATETIME;
        public DateTime PrevFireTime {
            get { return prevFireTime; }
            set { prevFireTime = value; }
        }

        private DateTime nextFireTime = SchedConst.NULL_DATETIME;
        public DateTime NextFireTime {
            get { return nextFireTime; }
            set { nextFireTime = value; }
        }

        /// <summary>
        /// Parses cronStr anew on each call and asks Quartz for the next match after afterTime,
        /// converting to DateTimeOffset and back to local time; if no later match exists, .Value
        /// throws InvalidOperationException.
        /// </summary>
        public DateTime GetFireTimeAfter(DateTime afterTime) {
            CronExpression ce = new CronExpression(cronStr);
            return ce.GetTimeAfter(afterTime).Value.LocalDateTime;
        }

        /// <summary>
        /// Example for IGNORE with an hourly cron, prevFireTime 08:00 and now 10:30: the loop steps
        /// 09:00, 10:00, stops at 11:00 and returns 11:00. FIRE_ALL and other instructions take the
        /// step after prevFireTime, so a time already past can be returned.
        /// </summary>
        public DateTime GetNextFireTimeByMisFireInstruction() {
            DateTime time = DateTime.MinValue;
            if(this.misfireInstruction == MisfireInstructionType.FIRE_ALL) {
                time = GetFireTimeAfter(prevFireTime);
                if(time > this.endTime) time = SchedConst.STOP_DATETIME;
            }
            else if(this.misfireInstruction == MisfireInstructionType.IGNORE) {
                DateTime lastTime = prevFireTime;
                DateTime nextTime = SchedConst.NULL_DATETIME;
                int maxCal = MAX_CAL_TIME;
                int calCount = 0;
                // Stops at the first time that is not before now, at endTime, or after 100 steps.
                // So a long outage may end the loop while nextTime is still in the past.
                while((nextTime=GetFireTimeAfter(lastTime)) < DateTime.Now && nextTime < endTime  && calCount < maxCal) {
                    lastTime = nextTime;
                    calCount++;
                    
                }
                // If the loop stopped on a past time, the next cron time after now is taken
                // instead, so IGNORE yields a time later than now at the moment of the check.
                if(nextTime > DateTime.Now) time = nextTime;
                else time = GetFireTimeAfter(DateTime.Now);
            }
            else {
                time = GetFireTimeAfter(prevFireTime);
            }
            // A time past endTime becomes SchedConst.STOP_DATETIME, which callers get in place of
            // a real fire time.
            if(time > this.endTime) time = SchedConst.STOP_DATETIME;
            return time;
        }

        /// <summary>
        /// Shallow copy, as SimpleTrigger makes.
        /// </summary>
        public object Clone() {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Orders triggers by next fire time, as SimpleTrigger does.
        /// </summary>
        public int CompareTo(ITrigger other) {
            return this.nextFireTime.CompareTo(other.NextFireTime);
        }
    }
}

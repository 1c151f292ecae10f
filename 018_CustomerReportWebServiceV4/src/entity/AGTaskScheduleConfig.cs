/*
 * Serializable schedule settings for a task, exposed through plain get/set properties that store
 * values as given, with no parsing or range checks.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    [Serializable]
    public class AGTaskScheduleConfig
    {
        private int id = -1;
        private string taskID = string.Empty;
        /// <summary>
        /// Task begin and end are kept as strings, not DateTime, so their format is whatever the
        /// caller writes.
        /// </summary>
        private string taskBegin = string.Empty;
        private string taskEnd = string.Empty;
        /// <summary>
        /// runType and recurringTimeLevel are strings defaulting to "0", not enums, and any other
        /// value is stored unchanged.
        /// </summary>
        private string runType = "0";
        /// <summary>
        /// Both one-time dates default to DateTime.Now, read when each instance is constructed, so
        /// two objects made moments apart hold different defaults, and the value includes the time
        /// of day.
        /// </summary>
        private DateTime oneTimeBeginDate = DateTime.Now ;
        private DateTime oneTimeEndDate = DateTime.Now;
        private string recurringTimeLevel = "0";
        private string recurringDate = string.Empty;

        public AGTaskScheduleConfig()
        {
        }
         
        public int ID
        {
            set { this.id = value; }
            get { return this.id; }
        }

        public string TaskID
        {
            set { this.taskID = value; }
            get { return this.taskID; }
        }

        public string TaskBegin
        {
            set { this.taskBegin = value; }
            get { return this.taskBegin; }
        }

        public string TaskEnd
        {
            set { this.taskEnd = value; }
            get { return this.taskEnd; }
        }

        public string RunType
        {
            set { this.runType = value; }
            get { return this.runType; }
        }

        public DateTime OneTimeBeginDate
        {
            set { this.oneTimeBeginDate = value; }
            get { return this.oneTimeBeginDate; }
        }

        public DateTime OneTimeEndDate
        {
            set { this.oneTimeEndDate = value; }
            get { return this.oneTimeEndDate; }
        }

        public string RecurringTimeLevel
        {
            set { this.recurringTimeLevel = value; }
            get { return this.recurringTimeLevel; }
        }
        public string RecurringDate
        {
            set { this.recurringDate = value; }
            get { return this.recurringDate; }
        }

    }
}

using System;
using System.Collections.Generic;

namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// A scheduled task as the client sends it to the task-configuration service: what it works
    /// on (TaskScope, ScopeUrl), when it runs (CronType with TaskSchedule or Cronexp) and who is
    /// told (EmailAddress).
    /// </summary>
    public class AGTask
    {
        /// <summary>
        /// The task's group id at the scheduler (SchedKey.GroupId). For application 2 the client
        /// lists the groups 2, 8, 9 and 68.
        /// </summary>
        public enum groupid
        {
            ranktask = 2,
            autosetpausetask = 8,
            taskadautosetpausetask = 9,
            taskToSetBudget = 68,
            RANK = 101,
            Rank = 102,
            RankMonitor = 103,
            Pause = 104,
            UnPause = 105,
            AutoOnline = 106,
            AutoOffline = 107,
            MediaReport = 108,
            PauseMediaReport = 109,
            WEIXIN_UPLOAD = 110,
            WEIXIN_DOWNLOAD = 111,
        }

        /// <summary>
        /// The trigger type at the scheduler (TriggerItem.Type): 1 runs at dates, 2 by a cron
        /// expression.
        /// </summary>
        public enum scheduleType
        {
            Never = 0,
            date = 1,
            cron = 2,
            ONCE = 3,
            PERIOD = 4,
        }

        public int AppId { get; set; }
        public int Cid { get; set; }
        public scheduleType CronType { get; set; }
        public string Cronexp { get; set; }
        public string EmailAddress { get; set; }
        public Guid JobKey { get; set; } = Guid.NewGuid();
        public bool Pause { get; set; }
        public string ScopeUrl { get; set; }
        public bool SendEmail { get; set; }
        public string TaskKey { get; set; }
        public string TaskName { get; set; }
        public AGTaskSchedule TaskSchedule { get; set; } = new AGTaskSchedule();
        public List<AGTaskScope> TaskScope { get; set; } = new List<AGTaskScope>();
        public groupid TaskType { get; set; }
    }

    /// <summary>
    /// How often a task runs.
    /// </summary>
    public enum Schedule_Type
    {
        Once,
        Daily,
        Weekly,
        Monthly,
    }

    /// <summary>
    /// When a task runs: between StartDate and EndDate (or without end when Never), at
    /// ExcuteTime, repeating per ScheduleType on ReccurringDate.
    /// </summary>
    public class AGTaskSchedule
    {
        public Schedule_Type ScheduleType { get; set; }
        public string ReccurringDate { get; set; }
        public DateTime ExcuteTime { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool Never { get; set; }
    }

    /// <summary>
    /// Level of an item a task works on; the task files store it as 1 to 5.
    /// </summary>
    public enum GrainLevel
    {
        Account = 1,
        Acc = Account,
        Plan = 2,
        PLan = Plan,
        GL_Plan = Plan,
        Unit = 3,
        GL_Unit = Unit,
        Keyword = 4,
        Idea = 5,
    }
}

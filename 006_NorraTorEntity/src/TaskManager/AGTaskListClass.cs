using System;

namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// A row of the task list: a task configured at the scheduler with its trigger's times and
    /// its last run's status.
    /// </summary>
    public class AGTaskListClass
    {
        public int Appid { get; set; }
        public AGTask.scheduleType CronType { get; set; }
        public string Cronexp { get; set; }
        public string EmailAddress { get; set; }
        public AGTask.groupid Groupid { get; set; }
        public string Name { get; set; }
        public DateTime NextTime { get; set; }
        public bool Pause { get; set; }
        public DateTime PreTime { get; set; }
        public string Result { get; set; }
        public AGTaskSchedule Schedule { get; set; } = new AGTaskSchedule();
        public bool SenEmail { get; set; }
        public int Status { get; set; }
        public string TaskKey { get; set; }
        public string TriggerUrl { get; set; }
    }
}

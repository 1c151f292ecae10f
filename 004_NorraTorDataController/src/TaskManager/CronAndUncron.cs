using System;
using NorraTor.Entity.TaskManager;

namespace NorraTor.DataController.TaskManager
{
    /// <summary>
    /// Turns a task's schedule (AGTaskSchedule) into the scheduler's trigger and back: a one-off
    /// task is a date trigger at ExcuteTime; a daily, weekly or monthly one is a cron trigger with
    /// a Quartz expression "sec min hour day-of-month month day-of-week":
    /// daily every N days "0 m h 1/N * ?", weekly on days (1 = Sunday) "0 m h ? * 2,4",
    /// monthly on days "0 m h 1,15 * ?".
    /// </summary>
    public class CronAndUncron
    {
        /// <summary>Sets task.CronType and task.Cronexp from task.TaskSchedule.</summary>
        public static void CronSchedule(AGTask task)
        {
            AGTaskSchedule s = task.TaskSchedule;
            string rec = string.IsNullOrEmpty(s.ReccurringDate) ? "1" : s.ReccurringDate.Trim();
            string time = string.Format("0 {0} {1} ", s.ExcuteTime.Minute, s.ExcuteTime.Hour);
            switch (s.ScheduleType)
            {
                case Schedule_Type.Once:
                    task.CronType = AGTask.scheduleType.date;
                    task.Cronexp = string.Empty;
                    s.StartDate = s.ExcuteTime;
                    return;
                case Schedule_Type.Daily:
                    task.Cronexp = time + "1/" + rec + " * ?";
                    break;
                case Schedule_Type.Weekly:
                    task.Cronexp = time + "? * " + rec;
                    break;
                default:
                    task.Cronexp = time + rec + " * ?";
                    break;
            }
            task.CronType = AGTask.scheduleType.cron;
        }

        /// <summary>Unpacks a periodic task's cron expression into task.TaskSchedule.</summary>
        public void UnCronexp(AGTask task)
        {
            AGTaskSchedule s = task.TaskSchedule;
            string[] f = (task.Cronexp ?? string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length < 6) return;
            int minute, hour;
            int.TryParse(f[1], out minute);
            int.TryParse(f[2], out hour);
            s.ExcuteTime = s.StartDate.Date.AddHours(hour).AddMinutes(minute);
            if (f[3].StartsWith("1/"))
            {
                s.ScheduleType = Schedule_Type.Daily;
                s.ReccurringDate = f[3].Substring(2);
            }
            else if (f[3] == "?")
            {
                s.ScheduleType = Schedule_Type.Weekly;
                s.ReccurringDate = f[5];
            }
            else
            {
                s.ScheduleType = Schedule_Type.Monthly;
                s.ReccurringDate = f[3];
            }
        }

        /// <summary>A one-off task runs once, at its start date.</summary>
        public void OnceExcute(AGTask task)
        {
            task.TaskSchedule.ScheduleType = Schedule_Type.Once;
            task.TaskSchedule.ExcuteTime = task.TaskSchedule.StartDate;
        }
    }
}

/*
 * Copies fields between the list-row type AGTaskListClass and AGTask, one object or a whole list
 * at a time. The two directions do not copy the same set of fields.
 */
using System.Collections.Generic;
using NorraTor.Entity.TaskManager;
using NorraTor.Common;

namespace NorraTor.DataController.TaskManager
{
    public class TaskListClassToAGTask
    {
        public static AGTask TaskInfoToTask(AGTaskListClass taskInfo)
        {
            AGTask task = new AGTask();
            task.AppId = taskInfo.Appid;
            // Cid comes from the logged-in account, not from taskInfo.
            task.Cid = UserInfoHelper.GetInstance().Account.UserCID;
            task.EmailAddress = taskInfo.EmailAddress;
            task.Pause = taskInfo.Pause;
            task.TaskKey = taskInfo.TaskKey;
            // SenEmail on the row type corresponds to SendEmail on AGTask.
            task.SendEmail = taskInfo.SenEmail;
            task.TaskName = taskInfo.Name;
            task.TaskSchedule = taskInfo.Schedule;
            task.TaskType = taskInfo.Groupid;
            task.CronType = taskInfo.CronType;
            task.Cronexp = taskInfo.Cronexp;
            // TriggerUrl goes into ScopeUrl, but TaskToTaskList does not copy ScopeUrl or Cid
            // back.
            task.ScopeUrl = taskInfo.TriggerUrl;

            return task;
        }
        public static List<AGTask> TaskInfoListToTaskList(List<AGTaskListClass> taskInfoList)
        {
            List<AGTask> aGTaskList = new List<AGTask>();
            AGTask ag;
            // Output order follows input order; a null list throws when enumerated.
            foreach (AGTaskListClass info in taskInfoList)
            {
                ag = TaskInfoToTask(info);

                aGTaskList.Add(ag);
            }
            return aGTaskList;
        }

        public static AGTaskListClass TaskToTaskList(AGTask task)
        {
            AGTaskListClass info = new AGTaskListClass();

            info.Appid = task.AppId;
            info.EmailAddress = task.EmailAddress;
            info.Pause = task.Pause;
            info.TaskKey = task.TaskKey;
            info.SenEmail = task.SendEmail;
            info.Name = task.TaskName;
            info.Schedule = task.TaskSchedule;
            info.Groupid = task.TaskType;
            info.CronType = task.CronType;
            info.Cronexp = task.Cronexp;
            return info;
        }



    }
}

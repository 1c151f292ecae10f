/*
 * Lists, inspects, pauses, deletes, updates and creates scheduled tasks through two SOAP proxies:
 * TaskConfAndTrigger for configurations and their triggers, and Task for execution records. Both
 * proxies carry a MySoapHeader built from the signed-in account's user id and password. Most
 * methods use the shared taskConfig and taskData fields, and must first call ConnectTaskConfigWeb
 * or ConnectTaskWeb to stamp the current header on them; GetTaskList instead builds fresh proxies
 * through the getAuthorized helpers. Task lists keep only app id 2 and certain group ids, and each
 * row's Status is derived from the comma-separated string that GetTheLastTask returns. Write
 * operations report success only when the service returns a value above zero.
 */
using NorraTor.Common;
using NorraTor.DDL.TaskConfAndTrigger;
using NorraTor.Entity.TaskManager;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace NorraTor.DDL
{
    public class AGTaskConfDataSource
    {


        /// <summary>
        /// Shared proxies reused across calls. Their headers are overwritten by
        /// ConnectTaskConfigWeb and ConnectTaskWeb before each use, so every request carries the
        /// account that is current at call time.
        /// </summary>
        TaskConfAndTrigger.TaskConfAndTrigger taskConfig = new TaskConfAndTrigger.TaskConfAndTrigger();
        Task.Task taskData = new Task.Task();

        /// <summary>
        /// Sets the header and the address on the shared taskConfig proxy. A missing
        /// taskConfAndTriggerServiceAddr setting makes ToString throw, and nothing here catches it.
        /// </summary>
        private void ConnectTaskConfigWeb()
        {
            MySoapHeader myHeader = new MySoapHeader();
            myHeader.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            myHeader.Password = UserInfoHelper.GetInstance().Account.AuthHeader.PassWord;
            taskConfig.MySoapHeaderValue = myHeader;
            taskConfig.Url = ConfigurationSettings.AppSettings["taskConfAndTriggerServiceAddr"].ToString();
        }

        /// <summary>
        /// Same setup as ConnectTaskConfigWeb, but on a new proxy, so GetTaskList leaves the shared
        /// field untouched.
        /// </summary>
        private TaskConfAndTrigger.TaskConfAndTrigger getAuthorizedTaskConfAndTrigger()
        {
            TaskConfAndTrigger.TaskConfAndTrigger taskConfAndTriggerWebService = new TaskConfAndTrigger.TaskConfAndTrigger();
            taskConfAndTriggerWebService.Url = ConfigurationSettings.AppSettings["taskConfAndTriggerServiceAddr"].ToString();
            MySoapHeader header = new MySoapHeader();
            header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            header.Password = UserInfoHelper.GetInstance().Account.AuthHeader.PassWord;
            taskConfAndTriggerWebService.MySoapHeaderValue = header;
            return taskConfAndTriggerWebService;
        }

        /// <summary>
        /// Stamps the current account's user id and password on the shared taskData proxy before
        /// CheckTaskResult or BindingTaskConfList query it.
        /// </summary>
        private void ConnectTaskWeb()
        {
            Task.MySoapHeader myHeader = new Task.MySoapHeader();
            myHeader.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            myHeader.Password = UserInfoHelper.GetInstance().Account.AuthHeader.PassWord;
            taskData.MySoapHeaderValue = myHeader;
        }

        /// <summary>
        /// Returns a new Task proxy addressed by the taskServiceAddr setting and carrying the
        /// current account's header; GetTaskList uses it.
        /// </summary>
        private Task.Task getAuthorizedTask()
        {
            Task.Task taskWebService = new Task.Task();
            taskWebService.Url = ConfigurationSettings.AppSettings["taskServiceAddr"].ToString();
            Task.MySoapHeader header = new Task.MySoapHeader();
            header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            header.Password = UserInfoHelper.GetInstance().Account.AuthHeader.PassWord;
            taskWebService.MySoapHeaderValue = header;
            return taskWebService;
        }

        /// <summary>
        /// Lists every execution record for the task's key and customer id. The time window runs
        /// from DateTime's default value to a fixed far-future date, so no record is left out by
        /// time. Each row starts out as a finished run: RetMsg as the detail, a download label and
        /// the actual run time. Statuses -1, -2, 1 and 5 then replace the detail and clear the
        /// download label, and -1 shows the item's ErrMsg. For example, an item with Status 1 shows
        /// the waiting text and its TargetTime instead of ActualTime. Any other status keeps the
        /// defaults.
        /// </summary>
        public System.ComponentModel.BindingList<AGTaskExcuteResult> CheckTaskResult(AGTask task)
        {
            ConnectTaskWeb();
            System.ComponentModel.BindingList<AGTaskExcuteResult> listResult = new System.ComponentModel.BindingList<AGTaskExcuteResult>();
            Task.TaskItem[] taskItemArray = null;
            DateTime beginTime = new DateTime();
            DateTime endTime = Convert.ToDateTime("11/2/3333");
            taskItemArray = taskData.GetTaskItemList(task.TaskKey, beginTime, endTime, task.Cid);
            foreach (Task.TaskItem item in taskItemArray)
            {
                AGTaskExcuteResult r = new AGTaskExcuteResult();
                r.Status = item.Status;
                r.TaskResultUrl = item.Result.FileUrl;
                #region 判断检查
                r.ResultDetail = item.Result.RetMsg;
                r.DownLoad = "下载";
                // 获得任务执行成功时间
                r.ExcuteTime = item.ActualTime.ToString();
                if (r.Status == -1)
                {
                    r.ResultDetail = item.Result.ErrMsg;
                    r.DownLoad = null;
                }
                else if (r.Status == -2)
                {
                    r.ResultDetail = "运行超时；";
                    r.DownLoad = null;
                }
                else if (r.Status == 1)
                {
                    r.ResultDetail = "正在等待；";
                    r.DownLoad = null;
                    r.ExcuteTime = item.TargetTime.ToString();
                }
                else if (r.Status == 5)
                {
                    r.ResultDetail = "正在运行；";
                    r.DownLoad = null;
                }
                #endregion

                // ResultKey comes from the run item's own key, not from the configuration's, so
                // each row identifies one execution.
                r.ResultKey = item.TaskKey.KeyStr;
                listResult.Add(r);

            }
            return listResult;
        }

        /// <summary>
        /// Turns the last-task string into ints. Everything from the last comma on is dropped
        /// before splitting, so the string needs at least one comma: with none, LastIndexOf gives
        /// -1 and Substring throws. An entry that fails to parse becomes 0, because TryParse
        /// overwrites the -1 default. For example, "1,5,-1," gives [1, 5, -1].
        /// </summary>
        private List<int> getLastTaskStatus(string taskStatusStr)
        {
            List<int> statusList = new List<int>();
            string temp = taskStatusStr.Substring(0, taskStatusStr.LastIndexOf(','));
            string[] arr = temp.Split(',');
            for (int i = 0; i < arr.Length; i++)
            {
                int status = -1;
                int.TryParse(arr[i], out status);
                statusList.Add(status);
            }
            return statusList;
        }

        /// <summary>
        /// Returns the largest value, starting the search from -10. An empty list returns -10, and
        /// [1, 5, -1] returns 5.
        /// </summary>
        private int getMaxValueFromIntList(List<int> list)
        {
            int maxValue = -10;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] > maxValue)
                    maxValue = list[i];
            }
            return maxValue;
        }

        /// <summary>
        /// Builds list rows for the account's customer id. It keeps only configurations with app id
        /// 2, group id 2, 8, 9 or 68, and at least one trigger, and it reads only the first
        /// trigger. For trigger type 2 (cron) the status is the last entry of the last-task string;
        /// for type 1 (date) it is the largest entry; with no last-task string it is 1. With
        /// "1,5,-1," a cron task gets -1 and a date task gets 5. Any other trigger type leaves
        /// CronType and Status at their defaults, but the row is still added.
        /// </summary>
        public List<AGTaskListClass> GetTaskList()
        {
            List<AGTaskListClass> listTask = new List<AGTaskListClass>();
            TaskConfAndTrigger.TaskConfAndTrigger taskConfWebService = getAuthorizedTaskConfAndTrigger();
            // This local proxy hides the taskData field, so the shared field's header and state
            // are neither used nor changed here.
            Task.Task taskData = getAuthorizedTask();
            TaskConfWithTriggerList[] taskConfigs = taskConfWebService.GetTaskConfigWithTriggerListListByCid(UserInfoHelper.GetInstance().Account.UserCID);
            if (taskConfigs != null)
            {
                AGTaskListClass taskClient = null;

                for (int i = 0; i < taskConfigs.Length; i++)
                {
                    TaskConfWithTriggerList confTrigger = taskConfigs[i];
                    SchedKey taskKey = confTrigger.TaskConfKey;
                    int appid = taskKey.AppId;
                    int groupid = taskKey.GroupId;
                    taskClient = new AGTaskListClass();
                    if (appid == 2)
                    {
                        if (groupid == 2 || groupid == 8 || groupid == 9 || groupid == 68)
                        {
                            TriggerItem[] triggerArray = confTrigger.triggerlist;
                            if (triggerArray != null && triggerArray.Length != 0)
                            {
                                string taskTriggerkey = triggerArray[0].Trkey.KeyStr;
                                taskClient.PreTime = triggerArray[0].PrevFireTime;
                                taskClient.NextTime = triggerArray[0].NextFireTime;
                                taskClient.Cronexp = triggerArray[0].Cronexp;
                                taskClient.Schedule.StartDate = triggerArray[0].StartTime;
                                taskClient.Schedule.EndDate = triggerArray[0].EndTime;
                                taskClient.TriggerUrl = confTrigger.InputFileUrl;
                                taskClient.Appid = appid;
                                taskClient.TaskKey = taskKey.KeyStr;
                                // A service status of 0 gives Pause true, and any non-zero status
                                // gives false; UpdateTaskConfigStatus writes 0 and 1 to match.
                                taskClient.Pause = !Convert.ToBoolean(confTrigger.Status);
                                taskClient.Result = "查看";
                                taskClient.Groupid = (AGTask.groupid)taskKey.GroupId;
                                taskClient.Name = taskKey.Name;

                                int type = triggerArray[0].Type;
                                string temp = taskData.GetTheLastTask(taskKey.KeyStr, UserInfoHelper.GetInstance().Account.UserCID);
                                if (type == 2)
                                {
                                    taskClient.CronType = AGTask.scheduleType.cron;
                                    if (!string.IsNullOrEmpty(temp))
                                    {
                                        List<int> list = getLastTaskStatus(temp);
                                        taskClient.Status = list[list.Count - 1];
                                    }
                                    else
                                    {
                                        taskClient.Status = 1;
                                    }

                                }
                                else if (type == 1)
                                {

                                    taskClient.CronType = AGTask.scheduleType.date;
                                    if (!string.IsNullOrEmpty(temp))
                                    {
                                        List<int> list = getLastTaskStatus(temp);
                                        int maxValue = getMaxValueFromIntList(list);
                                        taskClient.Status = maxValue;
                                    }
                                    else
                                    {
                                        taskClient.Status = 1;
                                    }
                                }
                                listTask.Add(taskClient);
                            }
                        }
                    }

                }
            }
            return listTask;
        }


        /// <summary>
        /// Copies GetTaskList's result into a BindingList in the same order. Exceptions from
        /// GetTaskList are not caught here.
        /// </summary>
        public System.ComponentModel.BindingList<AGTaskListClass> getClientTaskBindingList()
        {
            System.ComponentModel.BindingList<AGTaskListClass> listClientTasks = new System.ComponentModel.BindingList<AGTaskListClass>();
            List<AGTaskListClass> listTask = GetTaskList();

            for (int i = 0; i < listTask.Count; i++)
            {
                listClientTasks.Add(listTask[i]);
            }
            return listClientTasks;
        }




        /// <summary>
        /// Appends to the caller's list rather than replacing it, so calling it twice duplicates
        /// entries. Unlike GetTaskList, it excludes group 68. It also adds tasks that have an empty
        /// or null trigger array.
        /// </summary>
        public void BindingTaskConfList(System.ComponentModel.BindingList<AGTaskListClass> listTask)
        {

            // Both shared proxies need the current header before the two queries below.
            ConnectTaskConfigWeb();
            ConnectTaskWeb();
            TaskConfWithTriggerList[] taskConfigs = taskConfig.GetTaskConfigWithTriggerListListByCid(UserInfoHelper.GetInstance().Account.UserCID);
            if (taskConfigs != null)
            {
                for (int i = 0; i < taskConfigs.Length; i++)
                {
                    TaskConfWithTriggerList confTrigger = taskConfigs[i];
                    SchedKey taskKey = confTrigger.TaskConfKey;
                    int appid = taskKey.AppId;
                    int groupid = taskKey.GroupId;
                    AGTaskListClass task = new AGTaskListClass();
                    if (appid == 2)
                    {
                        if (groupid == 2 || groupid == 8 || groupid == 9)
                        {
                            TriggerItem[] triggerArray = confTrigger.triggerlist;
                            if (triggerArray != null && triggerArray.Length != 0)
                            {
                                string taskTriggerkey = triggerArray[0].Trkey.KeyStr;
                                task.PreTime = triggerArray[0].PrevFireTime;
                                task.NextTime = triggerArray[0].NextFireTime;
                                task.Cronexp = triggerArray[0].Cronexp;
                                task.Schedule.StartDate = triggerArray[0].StartTime;
                                task.Schedule.EndDate = triggerArray[0].EndTime;
                                int type = triggerArray[0].Type;
                                if (type == 2)
                                {
                                    task.CronType = AGTask.scheduleType.cron;
                                }
                                else if (type == 1)
                                {
                                    task.CronType = AGTask.scheduleType.date;
                                }

                                string tasklog = taskData.GetTheLastTask(taskKey.KeyStr, UserInfoHelper.GetInstance().Account.UserCID);
                                #region 判断状态
                                // Picks one status from all entries by precedence: 10 wins at once
                                // and ends the scan, then 5, then 1, then -1; other values are
                                // ignored. An entry of 1 does not replace an earlier 5, and -1
                                // replaces neither 5 nor 1. For example, "1,5,-1," gives 5, and
                                // "-1,10," gives 10. A non-empty string without a comma throws in
                                // Substring, and an empty or null log sets -1.
                                if (!string.IsNullOrEmpty(tasklog))
                                {
                                    tasklog = tasklog.Substring(0, tasklog.LastIndexOf(','));
                                    string[] strArray = tasklog.Split(',');
                                    foreach (string status in strArray)
                                    {
                                        if (status == "10")
                                        {
                                            task.Status = 10;
                                            break;
                                        }

                                        if (status == "5")
                                        {
                                            task.Status = 5;
                                        }
                                        else
                                        {
                                            if (status == "1" && task.Status != 5)
                                            {
                                                task.Status = 1;
                                            }
                                            else
                                            {
                                                if (status == "-1" && task.Status != 5 && task.Status != 1)
                                                {
                                                    task.Status = -1;
                                                }
                                            }

                                        }
                                    }

                                }
                                else
                                {
                                    task.Status = -1;
                                }
                                #endregion
                            }

                            // These fields are set even when the trigger array is empty, so such
                            // rows get no schedule or status from a trigger.
                            task.TriggerUrl = confTrigger.InputFileUrl;
                            task.Appid = appid;
                            task.TaskKey = taskKey.KeyStr;
                            task.Pause = !Convert.ToBoolean(confTrigger.Status);
                            task.Result = "查看";
                            task.Groupid = (AGTask.groupid)taskKey.GroupId;
                            task.Name = taskKey.Name;
                            listTask.Add(task);
                        }

                    }




                }

            }
        }



        /// <summary>
        /// Maps pause to service status 0 and resume to 1. A null task skips the call and returns
        /// false, and so does any result of zero or less.
        /// </summary>
        public bool UpdateTaskConfigStatus(AGTaskListClass tasklist, bool pause)
        {


            ConnectTaskConfigWeb();
            int taskStatus = 0;
            int result = 0;

            if (pause)
            {
                taskStatus = 0;

            }
            else
            {
                taskStatus = 1;
            }
            if (tasklist != null)
            {
                result = taskConfig.TaskConfStatusChange(tasklist.TaskKey, UserInfoHelper.GetInstance().Account.UserCID, taskStatus);
            }

            if (result > 0)
            {
                return true;

            }
            return false;
        }




        /// <summary>
        /// Deleting is a status change to -1 through the same service call used for pausing, not a
        /// separate delete operation. Returns false for a null task or a result of zero or less.
        /// </summary>
        public bool DeleteTaskConfig(AGTaskListClass tasklist)
        {
            ConnectTaskConfigWeb();
            int result = 0;
            bool isDeleted = false;
            if (tasklist != null)
            {
                int cid = UserInfoHelper.GetInstance().Account.UserCID;
                result = taskConfig.TaskConfStatusChange(tasklist.TaskKey, cid, -1);
            }
            if (result > 0)
            {
                isDeleted = true;
            }
            return isDeleted;
        }

        /// <summary>
        /// Reads the current configuration and its first trigger, edits both and writes both back.
        /// The configuration update always runs before the trigger update, and the trigger update
        /// is sent even when the first one reports failure. Success needs both results above zero.
        /// When Never is set, the end time becomes the same far-future date that CheckTaskResult
        /// uses.
        /// </summary>
        public bool UpdateTaskConfig(AGTask task)
        {
            ConnectTaskConfigWeb();
            bool isSuccess = false;
            TriggerItem trigger = new TriggerItem();
            TaskConfWithTriggerList confAndTrigger = taskConfig.GetTaskConfWithTriggerList(task.TaskKey, task.Cid);

            // The fetched reply itself is reused as the configuration to send; only InputFileUrl
            // is changed on it below.
            TaskConfigItem taskconfig = confAndTrigger;

            if (confAndTrigger != null)
            {
                // When the first trigger slot is null, the blank TriggerItem created above is
                // edited and sent instead.
                if (confAndTrigger.triggerlist[0] != null)
                {
                    trigger = confAndTrigger.triggerlist[0];
                }
            }

            taskconfig.InputFileUrl = task.ScopeUrl;
            trigger.StartTime = task.TaskSchedule.StartDate;
            if (task.TaskSchedule.Never)
            {
                trigger.EndTime = Convert.ToDateTime("11/2/3333");
            }
            else
            {
                trigger.EndTime = task.TaskSchedule.EndDate;
            }
            trigger.Type = (int)task.CronType;
            trigger.Cronexp = task.Cronexp;

            int isReadySuccess = taskConfig.UpdateTaskConf(taskconfig, task.Cid);
            int isUpdateSuccess = taskConfig.UpdateTrigger(trigger, task.Cid);

            if (isReadySuccess > 0 && isUpdateSuccess > 0)
            {
                isSuccess = true;
            }

            return isSuccess;
        }


        /// <summary>
        /// Creates one configuration with a single trigger for the task's customer. The trigger's
        /// Trkey is the same SchedKey object as the configuration's key, so both carry the name,
        /// app id, customer id and group id set below. Returns true only when AddTaskConf returns a
        /// value above zero.
        /// </summary>
        public bool AddTaskConfig(AGTask task)
        {
            bool isSuccess = false;
            ConnectTaskConfigWeb();

            TaskConfigItem taskConfigItem = new TaskConfigItem();
            taskConfigItem.TaskConfKey = new SchedKey();

            List<TriggerItem> triggerList = new List<TriggerItem>();
            int count = triggerList.Count;
            TriggerItem newtrigger = new TriggerItem();

            taskConfigItem.TaskConfKey.Name = task.TaskName;
            taskConfigItem.TaskConfKey.AppId = task.AppId;
            taskConfigItem.TaskConfKey.Cid = task.Cid;
            taskConfigItem.TaskConfKey.GroupId = (int)task.TaskType;
            taskConfigItem.InputFileUrl = task.ScopeUrl;
            // The literal {tkey} placeholder is kept in the text that is sent; only the customer
            // id is filled in here.
            taskConfigItem.ParamStr = "tkey={tkey} cid=" + task.Cid;
            // The task type picks the executable and directory written into CusP1 and CusP2; any
            // other type leaves both unset.
            if (task.TaskType == AGTask.groupid.ranktask)
            {
                taskConfigItem.CusP1 = "AG_RankMonitor.exe";
                taskConfigItem.CusP2 = "D:\\SEM\\apps\\NorraTorTask\\RankMonitor";
            }
            else if (task.TaskType == AGTask.groupid.autosetpausetask || task.TaskType == AGTask.groupid.taskadautosetpausetask)
            {
                taskConfigItem.CusP1 = "AutoSetPauseStatusTask.exe";
                taskConfigItem.CusP2 = "D:\\SEM\\apps\\NorraTorTask\\AutoSetPauseStatusTask";
            }
            else if (task.TaskType == AGTask.groupid.taskToSetBudget)
            {
                taskConfigItem.CusP1 = "TaskSetBudget.exe";
                taskConfigItem.CusP2 = "D:\\SEM\\apps\\NorraTorTask\\updateBudget";
            }

            taskConfigItem.Timeout = 18000000;
            taskConfigItem.Jobkey = task.JobKey.ToString();

            newtrigger.Type = (int)task.CronType;
            newtrigger.Cronexp = task.Cronexp;
            newtrigger.Misfireinstruction = 1;
            newtrigger.Trkey = taskConfigItem.TaskConfKey;
            newtrigger.StartTime = task.TaskSchedule.StartDate;
            newtrigger.EndTime = task.TaskSchedule.EndDate;
            triggerList.Add(newtrigger);
            TriggerItem[] array = triggerList.ToArray();
            int result = taskConfig.AddTaskConf(taskConfigItem, array, task.Cid);

            if (result > 0)
            {
                isSuccess = true;
            }
            return isSuccess;
        }


        /// <summary>
        /// Returns the input URL for the account's customer id, turning a null answer into an empty
        /// string so callers need not check for null.
        /// </summary>
        public string GetInputFileUrl()
        {
            ConnectTaskConfigWeb();
            string strUrl = string.Empty;
            strUrl = taskConfig.GetInputUrl(UserInfoHelper.GetInstance().Account.UserCID);
            if (strUrl == null)
            {
                strUrl = string.Empty;
            }

            return strUrl;
        }
    }

}

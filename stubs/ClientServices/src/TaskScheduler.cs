// Stand-in for the maker's task scheduler that the client's AGTaskConfDataSource calls (server
// tasks such as rank monitoring, auto-pause and budget changes): TaskConfAndTrigger.asmx keeps each
// customer's task configurations with their triggers (add, read, update, pause/resume, delete =
// status -1); Task.asmx answers the runs of a task. Nothing runs the tasks here, so a task has no
// runs until one is recorded. The client's SOAP header (user, password) is not read. Records live
// in memory while the host runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

namespace ClientServices
{
    public class SchedKey
    {
        public int AccId;
        public int KeyType;
        public string KeyStr;
        public string Name;
        public int GroupId;
        public int AppId;
        public int Cid;
    }

    [XmlInclude(typeof(TaskConfWithTriggerList))]
    public class TaskConfigItem
    {
        public string Jobkey;
        public string ParamStr;
        public string InputFileUrl;
        public int Status;
        public SchedKey TaskConfKey;
        public string Description;
        public string CusP1;
        public string CusP2;
        public string CusP3;
        public int Timeout;
        public DateTime CreateTime;
        public DateTime UpdateTime;
        public int RetryCount;
    }

    public class TriggerItem
    {
        public SchedKey Trkey;
        public int Type;
        public string Cronexp;
        public int Misfireinstruction;
        public int Status;
        public DateTime StartTime;
        public DateTime EndTime;
        public DateTime PrevFireTime;
        public DateTime NextFireTime;
    }

    public class TaskConfWithTriggerList : TaskConfigItem
    {
        public TriggerItem[] triggerlist;
    }

    public class JobResult
    {
        public int RetCode;
        public string RetMsg;
        public string ErrMsg;
        public string FileUrl;
    }

    public class TaskItem
    {
        public SchedKey TaskKey;
        public DateTime TargetTime;
        public DateTime ActualTime;
        public int Status;
        public JobResult Result;
    }

    /// <summary>The scheduler's records, shared by both services.</summary>
    static class Scheduler
    {
        public static readonly object Lock = new object();
        public static readonly List<TaskConfWithTriggerList> Configs = new List<TaskConfWithTriggerList>();
        public static readonly List<TaskItem> Runs = new List<TaskItem>();
        public static int NextKey = 1;

        public static TaskConfWithTriggerList Find(string taskKey, int cid)
        {
            return Configs.Find(c => c.TaskConfKey.KeyStr == taskKey && c.TaskConfKey.Cid == cid && c.Status != -1);
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class TaskConfAndTrigger : WebService
    {
        /// <summary>Stores the configuration (status 1, running) with its triggers under a new key; answers 1, 0 when refused.</summary>
        [WebMethod]
        public int AddTaskConf(TaskConfigItem taskConf, TriggerItem[] triggers, int cid)
        {
            if (taskConf == null || taskConf.TaskConfKey == null || taskConf.TaskConfKey.Cid != cid || triggers == null || triggers.Length == 0) return 0;
            lock (Scheduler.Lock)
            {
                TaskConfWithTriggerList conf = new TaskConfWithTriggerList
                {
                    Jobkey = taskConf.Jobkey, ParamStr = taskConf.ParamStr, InputFileUrl = taskConf.InputFileUrl, Description = taskConf.Description,
                    CusP1 = taskConf.CusP1, CusP2 = taskConf.CusP2, CusP3 = taskConf.CusP3, Timeout = taskConf.Timeout, RetryCount = taskConf.RetryCount,
                    TaskConfKey = taskConf.TaskConfKey, Status = 1, CreateTime = DateTime.Now, UpdateTime = DateTime.Now
                };
                conf.TaskConfKey.KeyStr = "tc" + Scheduler.NextKey++;
                for (int i = 0; i < triggers.Length; i++)
                {
                    triggers[i].Trkey = new SchedKey { KeyStr = conf.TaskConfKey.KeyStr + "-t" + i, Name = conf.TaskConfKey.Name, Cid = cid, AppId = conf.TaskConfKey.AppId, GroupId = conf.TaskConfKey.GroupId };
                    triggers[i].Status = 1;
                    triggers[i].NextFireTime = triggers[i].StartTime;
                }
                conf.triggerlist = triggers;
                Scheduler.Configs.Add(conf);
                return 1;
            }
        }

        /// <summary>The customer's configurations that are not deleted.</summary>
        [WebMethod]
        public TaskConfWithTriggerList[] GetTaskConfigWithTriggerListListByCid(int cid)
        {
            lock (Scheduler.Lock)
            {
                return Scheduler.Configs.Where(c => c.TaskConfKey.Cid == cid && c.Status != -1).ToArray();
            }
        }

        [WebMethod]
        public TaskConfWithTriggerList GetTaskConfWithTriggerList(string taskKey, int cid)
        {
            lock (Scheduler.Lock)
            {
                return Scheduler.Find(taskKey, cid);
            }
        }

        /// <summary>Sets the status (1 running, 0 paused, -1 deleted); answers 1, 0 for an unknown task.</summary>
        [WebMethod]
        public int TaskConfStatusChange(string taskKey, int cid, int status)
        {
            lock (Scheduler.Lock)
            {
                TaskConfWithTriggerList conf = Scheduler.Find(taskKey, cid);
                if (conf == null || status < -1 || status > 1) return 0;
                conf.Status = status;
                conf.UpdateTime = DateTime.Now;
                return 1;
            }
        }

        /// <summary>Takes the configuration's input file, parameters and programs; answers 1, 0 for an unknown task.</summary>
        [WebMethod]
        public int UpdateTaskConf(TaskConfigItem taskConf, int cid)
        {
            lock (Scheduler.Lock)
            {
                TaskConfWithTriggerList conf = taskConf == null || taskConf.TaskConfKey == null ? null : Scheduler.Find(taskConf.TaskConfKey.KeyStr, cid);
                if (conf == null) return 0;
                conf.InputFileUrl = taskConf.InputFileUrl;
                conf.ParamStr = taskConf.ParamStr;
                conf.CusP1 = taskConf.CusP1;
                conf.CusP2 = taskConf.CusP2;
                conf.Timeout = taskConf.Timeout;
                conf.UpdateTime = DateTime.Now;
                return 1;
            }
        }

        /// <summary>Replaces the trigger of that key; answers 1, 0 for an unknown trigger.</summary>
        [WebMethod]
        public int UpdateTrigger(TriggerItem trigger, int cid)
        {
            lock (Scheduler.Lock)
            {
                if (trigger == null || trigger.Trkey == null) return 0;
                foreach (TaskConfWithTriggerList conf in Scheduler.Configs.Where(c => c.TaskConfKey.Cid == cid && c.Status != -1))
                {
                    for (int i = 0; i < conf.triggerlist.Length; i++)
                    {
                        if (conf.triggerlist[i].Trkey.KeyStr != trigger.Trkey.KeyStr) continue;
                        trigger.NextFireTime = trigger.StartTime;
                        conf.triggerlist[i] = trigger;
                        return 1;
                    }
                }
                return 0;
            }
        }

        /// <summary>A new address for one of the customer's task input files: the client PUTs the file there and the scheduler GETs it (Download.ashx).</summary>
        [WebMethod]
        public string GetInputUrl(int cid)
        {
            Uri url = HttpContext.Current.Request.Url;
            return url.Scheme + "://" + url.Authority + HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + "/Download.ashx?name=input_" + cid + "_" + Guid.NewGuid().ToString("N");
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Task : WebService
    {
        /// <summary>The task's runs targeted in the period.</summary>
        [WebMethod]
        public TaskItem[] GetTaskItemList(string taskKey, DateTime beginTime, DateTime endTime, int cid)
        {
            lock (Scheduler.Lock)
            {
                return Scheduler.Runs.Where(r => r.TaskKey.KeyStr == taskKey && r.TaskKey.Cid == cid && r.TargetTime >= beginTime && r.TargetTime <= endTime).ToArray();
            }
        }

        /// <summary>The statuses of the task's runs, each followed by a comma ("1,5,-1,"); empty for none.</summary>
        [WebMethod]
        public string GetTheLastTask(string taskKey, int cid)
        {
            lock (Scheduler.Lock)
            {
                return string.Concat(Scheduler.Runs.Where(r => r.TaskKey.KeyStr == taskKey && r.TaskKey.Cid == cid).Select(r => r.Status + ","));
            }
        }
    }
}

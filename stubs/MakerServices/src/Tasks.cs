// Stand-in for the maker's task services that 018 AccountManager calls: the crawl-task queue
// (AddTask), the task status by account (SemTaskManager) and the task scheduler (TaskSchedWebService).
using System;
using System.Collections.Generic;
using System.Web.Services;

namespace MakerServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AddTask : WebService
    {
        // Each call queues one task and answers its id (> 0); ids must be positive.
        [WebMethod]
        public int AddNewCid(int cid)
        {
            return Queue("cid", cid, 0, 0, 0, true);
        }

        [WebMethod]
        public int AddNewAccid(int cid, int accid, int mediaid, int channelid)
        {
            return Queue("accid", cid, accid, mediaid, channelid, false);
        }

        [WebMethod]
        public int AddBizApp(int cid, int accid)
        {
            return Queue("bizapp", cid, accid, 0, 0, false);
        }

        [WebMethod]
        public int AddBaiDuBizApp(int cid, int accid)
        {
            return Queue("baidubizapp", cid, accid, 0, 0, false);
        }

        [WebMethod]
        public int AddBizAppDailyAssistant(int cid, int accid)
        {
            return Queue("bizappdaily", cid, accid, 0, 0, false);
        }

        static int Queue(string kind, int cid, int accid, int mediaId, int channelId, bool cidOnly)
        {
            if (cid <= 0 || (!cidOnly && accid <= 0))
            {
                return 0;
            }
            lock (Store.Lock)
            {
                QueuedTask t = new QueuedTask { Id = Store.Tasks.Count + 1, Kind = kind, Cid = cid, Accid = accid, MediaId = mediaId, ChannelId = channelId };
                Store.Tasks.Add(t);
                return t.Id;
            }
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class SemTaskManager : WebService
    {
        // Sets the status of the queued tasks of these accounts of the customer; answers how many.
        [WebMethod]
        public int SetTaskStatusByAccid(int cid, int[] accids, int status)
        {
            List<int> wanted = new List<int>(accids ?? new int[0]);
            int changed = 0;
            lock (Store.Lock)
            {
                foreach (QueuedTask t in Store.Tasks)
                {
                    if (t.Cid == cid && wanted.Contains(t.Accid))
                    {
                        t.Status = status;
                        changed++;
                    }
                }
            }
            return changed;
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class TaskSchedWebService : WebService
    {
        // Stores a task configuration with its trigger, gives both a key, answers the trigger's key.
        [WebMethod]
        public string AddTaskConfWithTriggerAndGetTrkey(TaskConfigItem taskConfig, TriggerItem trigger)
        {
            if (taskConfig == null || taskConfig.TaskConfKey == null || trigger == null || trigger.Trkey == null)
            {
                return string.Empty;
            }
            lock (Store.Lock)
            {
                taskConfig.TaskConfKey.KeyStr = "tc" + Store.NextKey++;
                trigger.Trkey.KeyStr = "tr" + Store.NextKey++;
                ScheduledTask s = new ScheduledTask { Config = taskConfig };
                s.Triggers.Add(trigger);
                Store.Scheduled.Add(s);
                return trigger.Trkey.KeyStr;
            }
        }

        // A dependency joins two known triggers; answers 1, or 0 when either is unknown.
        [WebMethod]
        public int AddTrigDep(TriggerDependency trigDep)
        {
            lock (Store.Lock)
            {
                if (trigDep == null || FindTrigger(trigDep.PreqTrKey) == null || FindTrigger(trigDep.DepTrKey) == null)
                {
                    return 0;
                }
                Store.Dependencies.Add(trigDep);
                return 1;
            }
        }

        // Filters the task configurations: cid (text), accId (-1 any), name ("" any), appId, groupId,
        // status; mediaName/channelName "所有" (all) or part of the name; then start/count paging.
        [WebMethod]
        public TaskConfigItem[] GetTaskConfigByParam(string cid, int accId, string name, int appId, int groupId, int status, string mediaName, string channelName, int start, int count)
        {
            List<TaskConfigItem> found = new List<TaskConfigItem>();
            lock (Store.Lock)
            {
                foreach (ScheduledTask s in Store.Scheduled)
                {
                    SchedKey k = s.Config.TaskConfKey;
                    if ((string.IsNullOrEmpty(cid) || k.Cid.ToString() == cid)
                        && (accId == -1 || k.AccId == accId)
                        && (string.IsNullOrEmpty(name) || k.Name == name)
                        && k.AppId == appId && k.GroupId == groupId && s.Config.Status == status
                        && Matches(k.Name, mediaName) && Matches(k.Name, channelName))
                    {
                        found.Add(s.Config);
                    }
                }
            }
            if (start >= found.Count)
            {
                return new TaskConfigItem[0];
            }
            return found.GetRange(start, Math.Min(count, found.Count - start)).ToArray();
        }

        [WebMethod]
        public TriggerItem[] GetTriggerByTckey(string tckey)
        {
            lock (Store.Lock)
            {
                ScheduledTask s = Store.Scheduled.Find(x => x.Config.TaskConfKey.KeyStr == tckey);
                return s == null ? new TriggerItem[0] : s.Triggers.ToArray();
            }
        }

        static bool Matches(string taskName, string filter)
        {
            return string.IsNullOrEmpty(filter) || filter == "所有" || (taskName ?? string.Empty).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        static TriggerItem FindTrigger(string key)
        {
            foreach (ScheduledTask s in Store.Scheduled)
            {
                TriggerItem t = s.Triggers.Find(x => x.Trkey.KeyStr == key);
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }
    }
}

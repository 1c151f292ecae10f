// Stand-in for the maker's customer/attribute/licence/user/task services: their records, kept in
// memory for the life of the application (one lock for all).
using System.Collections.Generic;

namespace MakerServices
{
    public class QueuedTask
    {
        public int Id;
        public string Kind;
        public int Cid;
        public int Accid;
        public int MediaId;
        public int ChannelId;
        public int Status = 1;
    }

    public class ScheduledTask
    {
        public TaskConfigItem Config;
        public List<TriggerItem> Triggers = new List<TriggerItem>();
    }

    public static class Store
    {
        public static readonly object Lock = new object();

        public static readonly List<CustomerInfoV1> Customers = new List<CustomerInfoV1>();
        public static int NextCid = 10001;

        public static readonly List<CustomerAttrib> Attributes = new List<CustomerAttrib>();
        public static readonly List<LicenseInfo> Licences = new List<LicenseInfo>();

        public static readonly List<UserInfo> Users = new List<UserInfo>();
        public static int NextUserId = 1;
        // uid -> (cid, roleid)
        public static readonly List<int[]> RoleAssignments = new List<int[]>();

        public static readonly List<QueuedTask> Tasks = new List<QueuedTask>();

        public static readonly List<ScheduledTask> Scheduled = new List<ScheduledTask>();
        public static readonly List<TriggerDependency> Dependencies = new List<TriggerDependency>();
        public static int NextKey = 1;
    }
}

// Stand-in for the maker's customer/attribute/licence/user/task services: their records, kept in
// memory for the life of the application (one lock for all). The users start as the user centre's.
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Configuration;
using System.Xml.Linq;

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

        public static readonly List<UserInfo> Users = UserCenterUsers();
        public static int NextUserId = Users.Count + 1;
        // uid -> (cid, roleid)
        public static readonly List<int[]> RoleAssignments = new List<int[]>();

        public static readonly List<QueuedTask> Tasks = new List<QueuedTask>();

        public static readonly List<ScheduledTask> Scheduled = new List<ScheduledTask>();
        public static readonly List<TriggerDependency> Dependencies = new List<TriggerDependency>();
        public static int NextKey = 1;

        // The users of the user centre's list (appSetting UserCenterConfig: its Web.config, relative
        // to this application's folder), numbered from 1 in the list's order.
        static List<UserInfo> UserCenterUsers()
        {
            List<UserInfo> users = new List<UserInfo>();
            string file = WebConfigurationManager.AppSettings["UserCenterConfig"];
            if (string.IsNullOrEmpty(file)) return users;
            foreach (XElement e in XDocument.Load(Path.Combine(HttpRuntime.AppDomainAppPath, file)).Descendants("userCenter").Elements("users").Elements("add"))
            {
                users.Add(new UserInfo { userid = users.Count + 1, username = (string)e.Attribute("name"), password = (string)e.Attribute("password") });
            }
            return users;
        }
    }
}

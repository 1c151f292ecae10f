// Stand-in for the outside user centre: the users it knows, read from the application's Web.config
// (section <userCenter><users><add name password token cids/></users></userCenter>).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web.Configuration;

namespace UserCenter
{
    public class UsersSection : ConfigurationSection
    {
        [ConfigurationProperty("users")]
        [ConfigurationCollection(typeof(UserElement))]
        public UserElementCollection Users
        {
            get { return (UserElementCollection)this["users"]; }
        }
    }

    public class UserElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement() { return new UserElement(); }
        protected override object GetElementKey(ConfigurationElement element) { return ((UserElement)element).Name; }
    }

    public class UserElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name { get { return (string)this["name"]; } }

        [ConfigurationProperty("password", DefaultValue = "")]
        public string Password { get { return (string)this["password"]; } }

        [ConfigurationProperty("token", DefaultValue = "")]
        public string Token { get { return (string)this["token"]; } }

        // Comma-separated customer ids the user acts for.
        [ConfigurationProperty("cids", DefaultValue = "")]
        public string Cids { get { return (string)this["cids"]; } }
    }

    public class UserEntry
    {
        public string Name;
        public string Password;
        public string Token;
        public List<int> Cids = new List<int>();
    }

    public static class Users
    {
        static Dictionary<string, UserEntry> users = new Dictionary<string, UserEntry>();

        // Called once from Global.Application_Start.
        public static void Load()
        {
            Dictionary<string, UserEntry> loaded = new Dictionary<string, UserEntry>();
            UsersSection section = (UsersSection)WebConfigurationManager.GetSection("userCenter");
            if (section != null)
            {
                foreach (UserElement e in section.Users)
                {
                    UserEntry u = new UserEntry { Name = e.Name, Password = e.Password, Token = e.Token };
                    foreach (string cid in e.Cids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        u.Cids.Add(int.Parse(cid.Trim()));
                    loaded[u.Name] = u;
                }
            }
            users = loaded;
        }

        // A listed user with a matching token or a matching password; null otherwise.
        public static UserEntry SignIn(string name, string password, string token)
        {
            UserEntry u;
            if (string.IsNullOrEmpty(name) || !users.TryGetValue(name, out u))
                return null;
            if (!string.IsNullOrEmpty(token) && !string.IsNullOrEmpty(u.Token) && token == u.Token)
                return u;
            if (!string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(u.Password) && password == u.Password)
                return u;
            return null;
        }

        // The answer to a sign-in. This stand-in grants no product licence: each customer id the
        // user acts for comes back with a licence that is not effective, and no entry has cid 0
        // (callers treat a cid-0 entry as access to every customer).
        public static LoginStatus Status(UserEntry u)
        {
            LoginStatus status = new LoginStatus();
            if (u == null)
            {
                status.statusCode = StatusCode.FAIL;
                status.errMsg = "invalid user name, password or token";
                status.cusRoleLicensList = new CusRoleLicense[0];
                return status;
            }
            status.statusCode = StatusCode.SUCCESS;
            List<CusRoleLicense> list = new List<CusRoleLicense>();
            foreach (int cid in u.Cids)
                if (cid != 0)
                    list.Add(new CusRoleLicense { cid = cid, licenseInfo = new LicenseInfo { effective = false } });
            status.cusRoleLicensList = list.ToArray();
            return status;
        }
    }
}

using System.Collections.Generic;
using System.Data;
using NorraTor.Entity;

namespace NorraTor.Common
{
    /// <summary>
    /// The signed-in state of the client (singleton): the account that signed in and the
    /// customer's settings. Sign-in fills it; every client part reads it.
    /// </summary>
    public class UserInfoHelper
    {
        private static UserInfoHelper instance = null;
        private static readonly object locker = new object();

        private UserInfoHelper()
        {
            Account = new UserAccount();
            Custom = new UserCustom();
        }

        public static UserInfoHelper GetInstance()
        {
            if (instance == null)
            {
                lock (locker)
                {
                    if (instance == null) instance = new UserInfoHelper();
                }
            }
            return instance;
        }

        /// <summary>The user and the customer that signed in.</summary>
        public UserAccount Account { get; private set; }

        /// <summary>The customer's settings and configuration.</summary>
        public UserCustom Custom { get; private set; }
    }

    /// <summary>The signed-in user (UserInfoHelper.Account).</summary>
    public class UserAccount
    {
        /// <summary>Credentials and token sent with every service call.</summary>
        public AGAuthHeader AuthHeader { get; set; } = new AGAuthHeader();

        /// <summary>Customer id of the selected advertiser.</summary>
        public int UserCID { get; set; }

        /// <summary>Customer id of the signed-in customer.</summary>
        public int CustomerCID { get; set; }

        public int RoleID { get; set; }

        /// <summary>Name of the selected advertiser.</summary>
        public string UserName { get; set; } = string.Empty;

        /// <summary>Ad accounts of the selected advertiser.</summary>
        public List<TalneVan> CurUserAccountInfo { get; set; } = new List<TalneVan>();

        /// <summary>Competitor sites of the rank pages.</summary>
        public DataTable DTCompeSite { get; set; }

        /// <summary>Whether accounts kept only locally may be used.</summary>
        public bool UseLocalAccount { get; set; }

        /// <summary>Whether the account list came through the Kudu path.</summary>
        public bool IsKudu { get; set; }

        /// <summary>Default (super) accounts per media id.</summary>
        public Dictionary<int, List<TalneVan>> SuperAccoutInfo { get; set; } = new Dictionary<int, List<TalneVan>>();
    }

    /// <summary>The customer's settings (UserInfoHelper.Custom).</summary>
    public class UserCustom
    {
        /// <summary>Advertisers of the customer (columns cid, name, status).</summary>
        public DataTable DTCustomerCID { get; set; }

        public UserConfig UserConfig { get; set; } = new UserConfig();

        public DBConfig DBConfig { get; set; } = new DBConfig();

        public AppInfo AppInfo { get; set; } = new AppInfo();

        /// <summary>Custom revenue columns of the customer.</summary>
        public List<AGRevDef> CustomCols { get; set; }

        /// <summary>Event columns of the customer.</summary>
        public List<AGNewRevDetailDef> EidCols { get; set; }

        public AGCustomerSetting CustomerSetting { get; set; } = new AGCustomerSetting();

        /// <summary>Whether the customer has optimisation groups.</summary>
        public bool IsContainOptGroup { get; set; }
    }

    /// <summary>Folders of the client.</summary>
    public class AppInfo
    {
        /// <summary>Folder of the client's data files.</summary>
        public string DataPath { get; set; } = System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
    }
}

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.Login
{
    /// <summary>
    /// The client's sign-in and the signed-in state in UserInfoHelper. A sign-in runs, in order:
    /// ValidUser (the user centre, through 005's DataReader.AGUserValid), InitAppInfo,
    /// InitDirectory, InitDBConfig, UpdateUserInfo and InitData (the account service of 018 and the
    /// local files). InitSelectedCID switches the advertiser. The product and system the client
    /// signs in for are the appSettings ProductID and SystemID.
    /// </summary>
    public static class Function
    {
        /// <summary>Why the last ValidUser failed: the user centre's answer.</summary>
        public static string ErrMsg { get; private set; }

        /// <summary>
        /// Checks the user and password at the user centre. On success the credentials go into
        /// AuthHeader, the customers of the answer into DTCustomerCID (cid, name, status) and the
        /// first of them becomes the signed-in customer and the selected advertiser.
        /// </summary>
        public static bool ValidUser(string user, string pwd)
        {
            ErrMsg = null;
            UserInfoHelper info = UserInfoHelper.GetInstance();
            int systemID = ReadInt("SystemID", 1);
            int productID = ReadInt("ProductID", 1);
            string version = Const.CurrentVersion.ToString(CultureInfo.InvariantCulture);

            LoginStatus status = new DataReader().AGUserValid(user, pwd, systemID, version, productID);
            if (status == null)
            {
                ErrMsg = "无法连接用户中心！";
                return false;
            }
            if (status.StatusCode != StatusCode.SUCCESS)
            {
                ErrMsg = status.ErrMsg;
                return false;
            }

            info.Account.AuthHeader.UserID = user;
            info.Account.AuthHeader.PassWord = pwd;
            info.Account.AuthHeader.SystemID = systemID;
            info.Account.AuthHeader.ProductID = productID;
            info.Account.AuthHeader.Version = version;

            DataTable customers = new DataTable("customers");
            customers.Columns.Add("cid", typeof(string));
            customers.Columns.Add("name", typeof(string));
            customers.Columns.Add("status", typeof(string));
            foreach (CusRoleLicense license in status.CusRoleLicensList ?? new CusRoleLicense[0])
            {
                string cid = license.Cid.ToString(CultureInfo.InvariantCulture);
                if (customers.Select("cid='" + cid + "'").Length == 0)
                {
                    // The user centre names no customer: the id stands for its name.
                    customers.Rows.Add(cid, cid, "1");
                }
            }
            info.Custom.DTCustomerCID = customers;
            if (customers.Rows.Count > 0)
            {
                info.Account.CustomerCID = int.Parse(customers.Rows[0]["cid"].ToString(), CultureInfo.InvariantCulture);
                InitSelectedCID(customers.Rows[0]);
            }
            CLLog.Info(string.Format("ValidUser {0}: {1} customer(s).", user, customers.Rows.Count));
            return true;
        }

        /// <summary>The client's folders: the data files sit beside the program.</summary>
        public static void InitAppInfo()
        {
            UserInfoHelper.GetInstance().Custom.AppInfo = new AppInfo();
        }

        /// <summary>Creates the data folders that the pages write into.</summary>
        public static void InitDirectory()
        {
            string dataPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath;
            foreach (string dir in new[] { "BatchData", Path.Combine("BatchData", "local"), "LogFile", "AGReport", "BaiduReport", "AGSchema", Path.Combine("task", "upload") })
            {
                Directory.CreateDirectory(Path.Combine(dataPath, dir));
            }
        }

        /// <summary>The table layouts of the local SQLite files (DBConfig.xml beside the program).</summary>
        public static void InitDBConfig()
        {
            UserInfoHelper.GetInstance().Custom.DBConfig = new DBConfig();
        }

        /// <summary>
        /// The user's record at the user management service (its id) and the user's own settings
        /// file, saved under the user's name.
        /// </summary>
        public static void UpdateUserInfo(string user)
        {
            UserInfoHelper info = UserInfoHelper.GetInstance();
            AGUserInfo userInfo = new DataReader().GetUserInfo();
            if (userInfo != null)
            {
                info.Account.AuthHeader.UID = userInfo.UserID;
            }
            info.Custom.UserConfig = new UserConfig();
            info.Custom.UserConfig.CurrentUser.UserName = user;
            info.Custom.UserConfig.SaveConfig();
        }

        /// <summary>
        /// The selected advertiser's data: its ad accounts and settings from the account service,
        /// its revenue columns, and the competitor sites of the user's settings file.
        /// </summary>
        public static void InitData()
        {
            UserInfoHelper info = UserInfoHelper.GetInstance();
            DataReader reader = new DataReader();
            List<TalneVan> accounts = new List<TalneVan>();
            try
            {
                TalneVan[] all = reader.GetAllAccount(info.Account.UserCID);
                if (all != null) accounts.AddRange(all);
            }
            catch (Exception ex)
            {
                // GetAllAccount itself gives null when the service gives no media list; anything
                // else it throws is logged here.
                CLLog.Error("InitData: GetAllAccount", ex);
            }
            info.Account.CurUserAccountInfo = accounts;
            info.Account.SuperAccoutInfo.Clear();

            info.Custom.CustomerSetting = reader.GetCustomerSettings() ?? new AGCustomerSetting();
            info.Account.UseLocalAccount = info.Custom.CustomerSetting.UseLocalAccount;
            info.Custom.CustomCols = reader.GetCustomCols();
            info.Custom.EidCols = reader.GetEidColumns();

            DataTable sites = new DataTable("compesite");
            sites.Columns.Add("ID", typeof(string));
            sites.Columns.Add("inputURL", typeof(string));
            foreach (string site in info.Custom.UserConfig.CurrentUser.SEMSettings.CompetitorSite.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                sites.Rows.Add(sites.Rows.Count.ToString(), site.Trim());
            }
            info.Account.DTCompeSite = sites;
            CLLog.Info(string.Format("InitData cid {0}: {1} account(s).", info.Account.UserCID, accounts.Count));
        }

        /// <summary>Makes the advertiser of row (columns cid, name) the selected one.</summary>
        public static void InitSelectedCID(DataRow row)
        {
            UserAccount account = UserInfoHelper.GetInstance().Account;
            account.UserCID = int.Parse(row["cid"].ToString(), CultureInfo.InvariantCulture);
            account.UserName = row["name"].ToString();
            account.CurUserAccountInfo = new List<TalneVan>();
            account.SuperAccoutInfo.Clear();
        }

        private static int ReadInt(string key, int def)
        {
            int value;
            return int.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : def;
        }
    }
}

/*
 * Keeps one user's settings in an XML file in the data folder, named by the signed-in account's
 * UserID. The first read of CurrentUser loads the file, or makes a new UserSetting when there is
 * none, and SaveConfig writes the held object back. GeneralSignList holds nothing itself and hands
 * each get and set to the GeneralSignHelper singleton. UserInfoHelper's Account and Custom must
 * already be set before CurrentUser is read or saved, because they give the file's path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace NorraTor.Common
{
    /// <summary>
    /// The signed-in user's own settings (UserInfoHelper.Custom.UserConfig). CurrentUser is read
    /// from and saved to "UserName^UserConfig.xml" in the data folder; the tracking suffixes are
    /// kept in the local SQLite file through GeneralSignHelper.
    /// </summary>
    public class UserConfig
    {
        private UserSetting currentUser;

        public UserSetting CurrentUser
        {
            get
            {
                // Loads only while nothing is held. Setting null makes the next read load from the
                // file again, and a set value is not written until SaveConfig.
                if (currentUser == null) currentUser = Load();
                return currentUser;
            }
            set { currentUser = value; }
        }

        /// <summary>Tracking suffix per media id.</summary>
        public Dictionary<int, string> GeneralSignList
        {
            // Every UserConfig instance reads and writes the same singleton's list.
            get { return GeneralSignHelper.GetInstance().Generalstring; }
            set { GeneralSignHelper.GetInstance().Generalstring = value; }
        }

        /// <summary>Writes CurrentUser to the user's file.</summary>
        public void SaveConfig()
        {
            string file = GetFileName();
            // Creates the data folder when it is missing; this does nothing if it already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            XmlSerializer serializer = new XmlSerializer(typeof(UserSetting));
            // false overwrites the file instead of appending to it.
            using (StreamWriter writer = new StreamWriter(file, false))
            {
                // Reading CurrentUser here loads it first when it has never been read, so saving
                // before any change writes the loaded or default settings.
                serializer.Serialize(writer, CurrentUser);
            }
        }

        /// <summary>Saves the settings after the monitored domains have changed.</summary>
        public void updateDomain()
        {
            SaveConfig();
        }

        private UserSetting Load()
        {
            string file = GetFileName();
            UserSetting setting = null;
            if (File.Exists(file))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(UserSetting));
                using (StreamReader reader = new StreamReader(file))
                {
                    // A malformed file makes Deserialize throw; currentUser then stays null, so
                    // the next read tries again.
                    setting = (UserSetting)serializer.Deserialize(reader);
                }
            }
            if (setting == null) setting = new UserSetting();
            // A file without a UserName, or a new default, takes the account's UserID as its name.
            if (string.IsNullOrEmpty(setting.UserName)) setting.UserName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            return setting;
        }

        private static string GetFileName()
        {
            UserInfoHelper info = UserInfoHelper.GetInstance();
            // For example, UserID "abc" gives DataPath\abc^UserConfig.xml.
            return Path.Combine(info.Custom.AppInfo.DataPath, info.Account.AuthHeader.UserID + "^UserConfig.xml");
        }
    }

    /// <summary>Settings of one user.</summary>
    public class UserSetting
    {
        public string UserName { get; set; }

        public SEMSettings SEMSettings { get; set; } = new SEMSettings();
    }

    /// <summary>Settings of the rank, brand-monitoring and tracking tools.</summary>
    public class SEMSettings
    {
        /// <summary>The user's own site.</summary>
        public string CorpSite { get; set; } = string.Empty;
        /// <summary>Competitor sites joined by '|'.</summary>
        public string CompetitorSite { get; set; } = string.Empty;
        /// <summary>Monitored domains.</summary>
        public List<string> Domains { get; set; } = new List<string>();
        public int StatusTarget { get; set; }
        public bool LeftOnly { get; set; }
        public bool IgnoreLeft { get; set; }
        public bool IsExistLocal { get; set; }
        public double MaxBid { get; set; }
        public double BidStep { get; set; }
        /// <summary>Checked items joined by ','.</summary>
        public string IsChecked { get; set; } = string.Empty;
        public string Define_pc { get; set; } = string.Empty;
        public string Define_mobile { get; set; } = string.Empty;
        public int CheckPageNO { get; set; } = 1;
        public string Source { get; set; } = string.Empty;
        public string Medium { get; set; } = string.Empty;
        public string Term { get; set; } = string.Empty;
        public string Content { get; set; } = string.Empty;
        public string Campaign { get; set; } = string.Empty;
        public int RegionCode { get; set; }
        public string CheckedSearchEngines { get; set; } = string.Empty;
        public bool MonitorDesDetailYn { get; set; }
        public bool MonitorAllDomainsYn { get; set; }
        public bool Rule_forever { get; set; }
        public int Rule_apppage { get; set; }
        public int RuleNO { get; set; }
    }
}

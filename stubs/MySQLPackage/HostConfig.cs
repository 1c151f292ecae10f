// Part of the stand-in for the maker's MySQLPackage library: reads its settings from the host
// program's config. Under Mono, once System.Web's HttpRuntime has started in a process that is
// not a web application (HttpUtility does that), ConfigurationManager answers from web.config
// only; the program's own .config file is then read directly.
using System;
using System.Configuration;
using System.IO;

namespace MySQLPackage
{
    internal static class HostConfig
    {
        private static Configuration exeConfig;

        public static string ConnectionString(string name)
        {
            ConnectionStringSettings s = ConfigurationManager.ConnectionStrings[name];
            if (s == null && ExeConfig() != null)
            {
                s = ExeConfig().ConnectionStrings.ConnectionStrings[name];
            }
            return s == null ? null : s.ConnectionString;
        }

        public static string AppSetting(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (value == null && ExeConfig() != null)
            {
                KeyValueConfigurationElement e = ExeConfig().AppSettings.Settings[key];
                value = e == null ? null : e.Value;
            }
            return value;
        }

        private static Configuration ExeConfig()
        {
            if (exeConfig == null)
            {
                string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                {
                    return null;
                }
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = file;
                exeConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            }
            return exeConfig;
        }
    }
}

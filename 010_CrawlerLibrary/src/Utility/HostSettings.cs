using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml;

namespace CrawlerLibrary.Utility
{
    /// <summary>
    /// Addresses of the search sites and preview servers the crawlers fetch from (and GarraVia's
    /// other appSettings): an appSettings key of the running program, else the given default.
    /// </summary>
    public static class HostSettings
    {
        // The program's appSettings read from its config file. Under Mono the first
        // System.Web.HttpUtility call (the crawlers' UrlEncode) puts System.Web's configuration in
        // place, and ConfigurationManager.AppSettings is empty from then on.
        private static readonly NameValueCollection fileSettings = Load();

        public static string Get(string key, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(value))
            {
                value = fileSettings[key];
            }
            return string.IsNullOrEmpty(value) ? defaultValue : value.TrimEnd('/');
        }

        private static NameValueCollection Load()
        {
            NameValueCollection settings = new NameValueCollection();
            string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement add in doc.SelectNodes("/configuration/appSettings/add"))
                {
                    settings[add.GetAttribute("key")] = add.GetAttribute("value");
                }
            }
            return settings;
        }
    }
}

// Settings of the NMS SOAP proxies, as the Visual Studio settings designer would generate them:
// each URL is an applicationSetting of the host's config (section NMSAPIV2.Properties.Settings),
// with Baidu's address as the default.
namespace NMSAPIV2.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// One shared instance is built when the class is first used, and Synchronized wraps it so
        /// that reads from several threads go through the same lock-protected instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Every call returns that same wrapped instance, so the proxies read their endpoint
        /// through Settings.Default rather than creating their own.
        /// </summary>
        public static Settings Default {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The value is application-scoped, so the property has no setter and can only be changed
        /// in the host's config. The WebServiceUrl marker flags it as a service endpoint, and the
        /// DefaultSettingValue string is returned when the config has no entry under this name.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.baidu.com/sem/nms/v2/AdService2")]
        public string NMSAPIV2_AdService_AdService2 {
            // The indexer key must match the property name exactly. If the property is renamed
            // without its key, the first read throws SettingsPropertyNotFoundException.
            get { return ((string)(this["NMSAPIV2_AdService_AdService2"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.baidu.com/sem/nms/v2/CampaignService")]
        public string NMSAPIV2_CampaignService_CampaignService2 {
            // The key carries a trailing 2, but the default path does not. Config entries must use
            // the key as written here, not the path.
            get { return ((string)(this["NMSAPIV2_CampaignService_CampaignService2"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService")]
        public string NMSAPIV2_GroupConfigService_GroupConfigService {
            // This is a read-only lookup through the shared indexer, like the other URLs. The
            // string it returns is handed to the proxy as is.
            get { return ((string)(this["NMSAPIV2_GroupConfigService_GroupConfigService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.baidu.com/sem/nms/v2/AccountService")]
        public string NMSAPIV2_AccountService_AccountService {
            // Any value in the host's config section replaces this default for the whole
            // application.
            get { return ((string)(this["NMSAPIV2_AccountService_AccountService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.baidu.com/sem/nms/v2/CodeService")]
        public string NMSAPIV2_CodeService_CodeService {
            // The getter casts the stored object to string. A config value is parsed as a string,
            // so the cast holds.
            get { return ((string)(this["NMSAPIV2_CodeService_CodeService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.baidu.com/sem/nms/v2/GroupService")]
        public string NMSAPIV2_GroupService_GroupService {
            // An empty config value would come back as an empty URL, not as the default.
            get { return ((string)(this["NMSAPIV2_GroupService_GroupService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.baidu.com/sem/nms/v2/ReportService")]
        public string NMSAPIV2_ReportService_ReportService {
            // The name follows the same folder_class pattern as the other keys. The service part
            // is repeated in the name, not the version suffix.
            get { return ((string)(this["NMSAPIV2_ReportService_ReportService"])); }
        }
    }
}

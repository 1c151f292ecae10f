/*
 * Gives read-only access to the two SOAP service addresses through one shared instance. Each
 * property reads its value from the settings store by its own name, and a value in the program's
 * config replaces the built-in default.
 */
namespace GarraVia.Properties {

    /// <summary>
    /// Addresses of the two CrawTaskService SOAP services the proxies call (the designer file was
    /// not in the repository; the real addresses neither). Overridden in the program's config under
    /// applicationSettings/GarraVia.Properties.Settings.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Synchronized wraps the single instance so that it can be read from several threads;
        /// Default always returns this object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Being application-scoped, it has no setter and cannot be changed while running; the
        /// default applies when the config has no entry.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/CrawTaskService.asmx")]
        public string GarraVia_RemoteCrawlTaskService_CrawTaskService {
            get {
                // The indexer key must equal the property name exactly, or the lookup throws.
                return ((string)(this["GarraVia_RemoteCrawlTaskService_CrawTaskService"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/secrawl/CrawTaskService.asmx")]
        public string GarraVia_com_welbetro_api_secrawl_CrawTaskService {
            get {
                return ((string)(this["GarraVia_com_welbetro_api_secrawl_CrawTaskService"]));
            }
        }
    }
}

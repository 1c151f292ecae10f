namespace BaiduServerCrawler.Properties {

    // The settings WebForm reads. The back office's own address is not in the repository:
    // the default points at this machine; an application's config overrides it under
    // applicationSettings/BaiduServerCrawler.Properties.Settings.
    internal sealed partial class Settings {

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8091/login.html")]
        public string LoginUrl {
            get { return ((string)(this["LoginUrl"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8091/preview.html")]
        public string PreviewUrl {
            get { return ((string)(this["PreviewUrl"])); }
        }

        // Seconds a page load or a preview may take before it counts as failed.
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int PageTimeout {
            get { return ((int)(this["PageTimeout"])); }
        }
    }
}

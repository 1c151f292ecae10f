namespace NorraTor.DataViewer.BatchOperate
{
    /// <summary>
    /// One {placeholder} of a user's own tracking-URL template (SEMSettings.Define_pc/_mobile):
    /// {TID} takes the keyword's TID, any other name takes the value of the sheet column of that
    /// name (SettingCol, -1 while no header matches), URL-encoded unless the column is a URL.
    /// </summary>
    public class URLSettings
    {
        private string settingName;

        /// <summary>The placeholder with its braces, e.g. "{计划}".</summary>
        public string SettingName
        {
            get { return settingName; }
            set { settingName = value; }
        }

        /// <summary>The column name inside the braces, trimmed and lower-cased as headers are compared.</summary>
        public string ColName
        {
            get { return (settingName ?? string.Empty).Trim('{', '}').Trim().ToLower(); }
        }

        /// <summary>Index of the sheet column of ColName; -1 when none.</summary>
        public int SettingCol { get; set; } = -1;

        public bool IsTID
        {
            get { return ColName == "tid"; }
        }

        /// <summary>Values are encoded (the template's help: Chinese text is always encoded); URL columns stay as they are.</summary>
        public bool NeedEnCode
        {
            get { return !ColName.Contains("url"); }
        }
    }
}

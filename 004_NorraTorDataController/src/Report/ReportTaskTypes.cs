namespace NorraTor.DataController.Report
{
    /// <summary>Time grains of a report task (AGReportDownloadTask.StatementType, the codes of
    /// 012's time-grain combo).</summary>
    public static class StatementType
    {
        public const string Daily = "5";
        public const string Weekly = "4";
        public const string Monthly = "3";
        public const string Summary = "8";
    }

    /// <summary>AGReportDownloadTask.Device: the codes the report data reads back (0 PC,
    /// 1 mobile, 2 all); Seperate asks for one row set per device.</summary>
    public enum DeviceType
    {
        Pc = 0,
        MobileOnly = 1,
        All = 2,
        Seperate = 3
    }

    /// <summary>TalneVan.MediaId values of the engines the report pages filter on.</summary>
    public enum MediaChannelType
    {
        BaiduSEM = 1,
        GoogleSEM = 2,
        SouGouSEM = 3,
        Qihoo360SEM = 10,
        ShenMa = 15
    }
}

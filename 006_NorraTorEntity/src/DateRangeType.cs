namespace NorraTor.Entity
{
    /// <summary>The date range a report task was made with (AGReportDownloadTask.DateRangeType):
    /// a preset, recomputed from today when a template is reused, or Custom (the saved dates).</summary>
    public enum DateRangeType
    {
        Custom = 0,
        Yesterday,
        LastThreeDays,
        LastSevenDays,
        LastFourteenDays,
        ThisWeek,
        LastWeek,
        ThisMonth,
        LastMonth
    }
}

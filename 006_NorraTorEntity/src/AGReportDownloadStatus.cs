namespace NorraTor.Entity
{
    /// <summary>State of an offline report job as the client shows it.</summary>
    public enum DownLoadStatus
    {
        None,
        DownloadReady,
        Requesting,
        Downloadded,
        Error,
        // The same states by the names 004's report download reads them with (005's job-status
        // data sources answer the names above).
        Waiting = Requesting,
        Complete = Downloadded,
        Fail = Error,
        ReportNotExist = None
    }

    /// <summary>Status of an offline report job and its error text.</summary>
    public class AGReportDownloadStatus
    {
        public DownLoadStatus StatusCode { get; set; }
        public string Error { get; set; }
    }
}

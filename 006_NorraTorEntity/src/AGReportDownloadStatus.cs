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
        // States of a report job as 004's report download reads them.
        Waiting,
        Complete,
        Fail,
        ReportNotExist
    }

    /// <summary>Status of an offline report job and its error text.</summary>
    public class AGReportDownloadStatus
    {
        public DownLoadStatus StatusCode { get; set; }
        public string Error { get; set; }
    }
}

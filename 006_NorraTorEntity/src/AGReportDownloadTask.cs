using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NorraTor.Entity
{
    /// <summary>An offline report job as the client submits it (accounts, columns, grain, dates).</summary>
    public class AGReportDownloadTask
    {
        public int TaskType { get; set; }
        public List<TalneVan> AccountList { get; set; } = new List<TalneVan>();
        public List<NameValuePair> SelectedDataItems { get; set; } = new List<NameValuePair>();
        public string ReportGrain { get; set; }
        public string StatementType { get; set; }
        public int Device { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        // Members read and written by 004's report downloads and 012's report pages.
        public string ReportName { get; set; }
        public string ReportType { get; set; }
        public string AccNames { get; set; }
        public string MailBoxName { get; set; }
        public DateTime NewBuiltDate { get; set; }
        public string DownloadStatus { get; set; }
        public string DownloadProgress { get; set; }
        public string DownloadTimeConsum { get; set; }
        public string IsTemplate { get; set; }
        public bool HaveRouteData { get; set; }
        public bool NoCache { get; set; }
        // Shown in the download grids; kept by 004's BaseAGReport.
        public string ErrorMsg { get; set; }
        public string FileSize { get; set; }
        public string FinishedTime { get; set; }
        public string OpenFileLinkText { get; set; }
        public string SaveAsFileLinkText { get; set; }
        public string DeletedFromTaskGrid { get; set; } = "false";
        // Set by 012's new-task form (FrmNewReporTask): the date range choice, the report scope
        // shown per account, and the conversion-detail report's items, duration and headers
        // (header name -> cell format, in the order added).
        public DateRangeType DateRangeType { get; set; }
        public List<string> ReportScope { get; set; }
        public List<NameValuePair> SelectedTransItems { get; set; }
        public string TransDuration { get; set; }
        [XmlIgnore]
        public Dictionary<string, string> TransHeaderList { get; set; } = new Dictionary<string, string>();
    }
}

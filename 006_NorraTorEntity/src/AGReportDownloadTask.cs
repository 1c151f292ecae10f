using System;
using System.Collections.Generic;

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
    }
}

using NorraTor.Interface;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// Transaction-detail report (task type 4): the same flow as the revenue report (BaseREVReport),
    /// whose download goes through ReportDownloadFileManager, which picks
    /// TransDetailReportDownloadFile for task type 4.
    /// </summary>
    public class BaseTransDetailReport : BaseREVReport, IAGReport
    {
    }

    /// <summary>
    /// Baidu search-term report (task type 5): a report job per account that the report service
    /// builds from the task's statement type, submitted, polled and written like the cost report.
    /// </summary>
    public class BaseBaiduSearchReport : BaseCostReport, IAGReport
    {
    }
}

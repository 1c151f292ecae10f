using NorraTor.Entity;

namespace NorraTor.Interface
{
    /// <summary>An offline report job of one kind: submits a download task, answers the job id.</summary>
    public interface IAsyncReportJob
    {
        /// <summary>Seconds the submission may take.</summary>
        int Timeout { get; set; }

        /// <summary>Submits the task; answers the job id, or -1 when the service refuses it.</summary>
        int AddAsyncReportJob(AGReportDownloadTask agReportDownloadTask);
    }
}

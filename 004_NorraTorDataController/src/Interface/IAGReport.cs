/*
 * Declares the two download contracts of the report list: a one-call download per task type, and a
 * stepped job-based download whose working state lives in dictionaries and lists that the caller
 * owns and passes by ref to each step, so the same instances must be carried from one step to the
 * next.
 */
using System.Collections.Generic;
using System.ComponentModel;
using NorraTor.Entity;

namespace NorraTor.Interface
{
    /// <summary>A report download of one task type, as AGReportFactory makes them.</summary>
    public interface IAGReport
    {
        /// <summary>
        /// Returns whether the report was downloaded; on false, BaseAGReport.DownloadOne stores msg
        /// as the task's ErrorMsg unless the run was cancelled.
        /// </summary>
        bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg);
    }

    /// <summary>
    /// The steps of a report download by server job (REV and transaction-detail reports), driven by
    /// ReportDownloadFileManager: submit the jobs, prepare the download, download the files.
    /// </summary>
    public interface IReportDownloadFile
    {
        /// <summary>
        /// The returned map, keyed by int job id, is the jobDic that PrepareDownload and Download
        /// take, and the ref maps given here reappear in the later steps, so the caller keeps one
        /// set of them across all three.
        /// </summary>
        Dictionary<int, AGReportDownloadTask> GetAllJobId(AGReportDownloadTask curDownloadTask, List<AGReportDownloadTask> failDownloadTasks,
            ref Dictionary<string, AGDownLoadInfo> downloadUrlDic, ref Dictionary<string, List<string>> historyInfoDic,
            ref Dictionary<string, List<string>> tarFileFieldDic, ref Dictionary<string, AGDownLoadInfo> downloadZipUrlDic, ref string msg,
            BindingList<AGReportDownloadTask> dataSourceList, ref List<string> oldReportAccountNames, ref List<string> reportAccNames);

        /// <summary>
        /// Takes ref state that the first step lacks (downloadFileRelationDic, jobId2AccIdsDic,
        /// jobResultDic, oldFileNames) and hands the first three of them on to Download.
        /// </summary>
        bool PrepareDownload(AGReportDownloadTask curDownloadTask, ref Dictionary<string, AGDownLoadInfo> downloadUrlDic,
            ref Dictionary<string, List<string>> historyInfoDic, ref Dictionary<string, List<string>> tarFileFieldDic,
            ref Dictionary<string, int> downloadFileRelationDic, ref Dictionary<string, AGDownLoadInfo> downloadZipUrlDic,
            ref List<string> oldReportAccountNames, ref List<string> reportAccNames, ref Dictionary<int, List<string>> jobId2AccIdsDic,
            ref Dictionary<int, string> jobResultDic, ref string oldFileNames, Dictionary<int, AGReportDownloadTask> jobDic,
            BindingList<AGReportDownloadTask> dataSourceList);

        bool Download(Dictionary<int, AGReportDownloadTask> jobDic, List<AGReportDownloadTask> failDownloadTasks, ref string msg,
            ref Dictionary<string, int> downloadFileRelationDic, ref Dictionary<int, List<string>> jobId2AccIdsDic,
            ref Dictionary<int, string> jobResultDic, AGReportDownloadTask curDownloadTask, ref Dictionary<string, AGDownLoadInfo> downloadUrlDic,
            ref Dictionary<string, List<string>> historyInfoDic, BindingList<AGReportDownloadTask> dataSourceList);

        /// <summary>
        /// The jobs come back keyed by string, not int, so this result cannot be passed as the
        /// jobDic of PrepareDownload or Download.
        /// </summary>
        Dictionary<string, AGReportDownloadTask> GetAllJobIdForKudu(AGReportDownloadTask curDownloadTask, List<TalneVan> accList,
            List<AGReportDownloadTask> failDownloadTasks, ref string msg);
    }
}

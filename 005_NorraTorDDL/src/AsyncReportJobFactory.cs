/*
 * Submits an offline report download task to a remote job service and returns the new job's id.
 * The factory hands out an AsyncReportJob for a task type. AddAsyncReportJob fills one
 * AsyncReportJobInfo from the task and sends it through one of three request kinds. The job id
 * comes back as an int, or -1 when the service does not accept the job. There is no try here, so
 * exceptions from the proxy or the task data reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using NorraTor.Common;
using NorraTor.DDL.asyncReportService;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;

namespace NorraTor.DDL
{
    /// <summary>Creates the offline report job for a download task's type (AGReportDownloadTask.TaskType).</summary>
    class AsyncReportJobFactory
    {
        /// <summary>
        /// The factory holds no state. Every CreateAsyncReportJob call returns a new job object.
        /// </summary>
        private static readonly AsyncReportJobFactory instance = new AsyncReportJobFactory();

        public static AsyncReportJobFactory GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The task type is not checked. Any value other than 0 or 1 later goes out as a feed job.
        /// </summary>
        public IAsyncReportJob CreateAsyncReportJob(int taskType)
        {
            return new AsyncReportJob(taskType);
        }
    }

    /// <summary>
    /// Submits a download task to 018's AsyncReportService (appSetting AsyncReportServiceAddr):
    /// task type 0 as a search job, 1 as a network job, any other as a feed job.
    /// </summary>
    class AsyncReportJob : IAsyncReportJob
    {
        private readonly int taskType;

        public AsyncReportJob(int taskType)
        {
            this.taskType = taskType;
            // Timeout is in seconds and may be changed before AddAsyncReportJob is called.
            Timeout = 100;
        }

        public int Timeout { get; set; }

        public int AddAsyncReportJob(AGReportDownloadTask agReportDownloadTask)
        {
            AsyncReportService service = new AsyncReportService();
            service.Url = ConfigurationManager.AppSettings["AsyncReportServiceAddr"];
            // The proxy timeout is in milliseconds, so the default of 100 becomes 100000.
            service.Timeout = Timeout * 1000;
            MySoapHeader header = new MySoapHeader();
            header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
            header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
            service.MySoapHeaderValue = header;

            AsyncReportJobInfo jobInfo = new AsyncReportJobInfo();
            jobInfo.type = taskType;
            jobInfo.cid = UserInfoHelper.GetInstance().Account.UserCID;
            // Account ids are sent in the task's list order. A null AccountList makes Select throw
            // before any request is sent.
            jobInfo.accidList = agReportDownloadTask.AccountList.Select(o => o.Accid).ToArray();
            jobInfo.startDate = agReportDownloadTask.StartDate;
            jobInfo.endDate = agReportDownloadTask.EndDate;
            jobInfo.device = agReportDownloadTask.Device;
            // The same seconds value also travels inside the job info for the service's own use.
            jobInfo.timeout = Timeout;
            // Codes missing from the switch, such as account grain "2", map to 0 through the
            // default branch.
            jobInfo.reportStatLevel = StatLevel(agReportDownloadTask.ReportGrain);
            jobInfo.reportTimeLevel = TimeLevel(agReportDownloadTask.StatementType);
            List<string> columns = new List<string>();
            foreach (NameValuePair item in agReportDownloadTask.SelectedDataItems)
            {
                // Selected items whose Value is not a Column are skipped and send no column.
                Column column = item.Value as Column;
                // A column with RevIndex other than -1 goes out as "rev" plus its index, so
                // RevIndex 3 gives "rev3". Any other column goes out by its ColumnName.
                if (column != null)
                    columns.Add(column.RevIndex != -1 ? "rev" + column.RevIndex : column.ColumnName);
            }
            jobInfo.columns = columns.ToArray();

            string jobId;
            int status;
            // All three response kinds carry a jobid string and a status number, which are read
            // the same way.
            if (taskType == 0)
            {
                AddAsyncSearchJobRequest request = new AddAsyncSearchJobRequest();
                request.jobInfo = jobInfo;
                AddAsyncSearchJobResponse response = service.AddAsyncSearchJob(request);
                jobId = response.jobid;
                status = response.status;
            }
            else if (taskType == 1)
            {
                AddAsyncNetWorkJobRequest request = new AddAsyncNetWorkJobRequest();
                request.jobInfo = jobInfo;
                AddAsyncNetWorkJobResponse response = service.AddAsyncNetWorkJob(request);
                jobId = response.jobid;
                status = response.status;
            }
            else
            {
                AddAsyncFeedJobRequest request = new AddAsyncFeedJobRequest();
                request.jobInfo = jobInfo;
                AddAsyncFeedJobResponse response = service.AddAsyncFeedJob(request);
                jobId = response.jobid;
                status = response.status;
            }
            int id;
            // Both parts must hold: status 1000 and a numeric job id. For example, status 1000
            // with jobid "abc" still returns -1.
            if (status == 1000 && int.TryParse(jobId, out id))
                return id;
            // Failures are logged at info level with the raw status and job id, then reported as
            // -1.
            CLLog.Info("AddAsyncReportJob: status=" + status + ", jobid=" + jobId);
            return -1;
        }

        // Report grain codes of the client (2 account, 10 plan, 11 unit, 12 keyword, 13 creative,
        // 14 search word) as 018's STAT_LEVEL numbers.
        private static int StatLevel(string grain)
        {
            // For example, "12" gives 3. Grain "2" falls to the default 0.
            switch (grain)
            {
                case "10": return 1;
                case "11": return 2;
                case "12": return 3;
                case "13": return 5;
                case "14": return 6;
                default: return 0;
            }
        }

        // Statement types of the client (5 day, 4 week, 3 month, 8 sum) as 018's TIME_LEVEL numbers.
        private static int TimeLevel(string statementType)
        {
            // The day type "5" has no case of its own and gives 0 through the default.
            switch (statementType)
            {
                case "4": return 1;
                case "3": return 2;
                case "8": return 3;
                default: return 0;
            }
        }
    }
}

/*
 * Checks that AsyncJobManager queues search, network and feed report jobs as rows in the
 * AsyncReportJob table with their parameters serialised, and that it refuses a job without
 * accounts. The constructor clears customer 91203's jobs, and xUnit builds a new instance for each
 * test, so every test starts with none.
 */
using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    // E: AsyncReportService queues the three kinds of report jobs (AsyncJobManager) behind the check.
    public class AsyncJobTests : TestBase
    {
        const int Cid = 91203;

        public AsyncJobTests(ServiceFixture f) : base(f)
        {
            f.Exec("DELETE FROM AD_BASE.AsyncReportJob WHERE cid=" + Cid);
        }

        /// <summary>
        /// A job template with two accounts and a one-month window. Its type of -1 does not
        /// survive: the three stored types come out as 1, 2 and 3.
        /// </summary>
        static AsyncReportJobInfo Job()
        {
            return new AsyncReportJobInfo { cid = Cid, type = -1, accidList = new List<int> { 3, 4 }, reportStatLevel = 3, reportTimeLevel = 0,
                startDate = new DateTime(2026, 3, 1), endDate = new DateTime(2026, 3, 31), device = 2, revDataMode = 1 };
        }

        [Fact]
        public void AddAsyncJobs_QueueEachKindWithItsParameters()
        {
            AsyncJobManager m = new AsyncJobManager();

            AddAsyncSearchJobResponse search = m.AddAsyncSearchJob(new AddAsyncSearchJobRequest { jobInfo = Job() });
            m.AddAsyncNetWorkJob(new AddAsyncNetWorkJobRequest { jobInfo = Job() });
            m.AddAsyncFeedJob(new AddAsyncFeedJobRequest { jobInfo = Job() });

            Assert.Equal(1000, search.status);
            // Three new jobs with status 0, one per kind, whose types together are 1, 2 and 3.
            Assert.Equal("1,2,3", F.Scalar("SELECT GROUP_CONCAT(type ORDER BY type) FROM AD_BASE.AsyncReportJob WHERE cid=91203 AND `status`=0"));
            // Only param is loaded from the row and accidList starts empty, so the cid, accounts
            // and end date checked below can only come from InitParam parsing the stored param.
            AsyncReportJobInfo queued = new AsyncReportJobInfo { param = (string)F.Scalar("SELECT param FROM AD_BASE.AsyncReportJob WHERE jobid=@p0", search.jobid), accidList = new List<int>() };
            queued.InitParam();
            Assert.Equal(Cid, queued.cid);
            Assert.Equal(new List<int> { 3, 4 }, queued.accidList);
            Assert.Equal(new DateTime(2026, 3, 31), queued.endDate);
        }

        [Fact]
        public void AddAsyncSearchJob_WithoutAccountsIsRefused()
        {
            AsyncReportJobInfo job = Job();
            job.accidList = new List<int>();

            AddAsyncSearchJobResponse r = new AsyncJobManager().AddAsyncSearchJob(new AddAsyncSearchJobRequest { jobInfo = job });

            Assert.Equal(1001, r.status);
            // The refusal comes before any insert: no row exists for the customer.
            Assert.Equal(0L, Convert.ToInt64(F.Scalar("SELECT COUNT(*) FROM AD_BASE.AsyncReportJob WHERE cid=91203")));
        }
    }
}

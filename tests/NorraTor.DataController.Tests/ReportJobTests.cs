/*
 * Queues a search job in this process through the report web service's AsyncJobManager, then
 * drives the client's daily report download for that job. The download polls the job status until
 * it is done and writes the job's files into one CSV, which the tests read back. The constructor
 * reseeds customer 7's job, account and keyword-cost rows in AD_BASE, so each test starts from the
 * same figures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using NorraTor.Common;
using NorraTor.DataController.Report;
using NorraTor.Entity;
using Xunit;

namespace NorraTor.DataController.Tests
{
    /// <summary>
    /// A report job behind 018's licence check: queued by 018's AsyncJobManager as AddAsyncSearchJob
    /// queues it, then taken by the client's daily report download from its status (005 -> the
    /// job-status stand-in in stubs/ClientServices) through its day list and day zips to the task's CSV.
    /// </summary>
    [Collection("local db")]
    public class ReportJobTests : IClassFixture<ClientServicesHost>
    {
        public ReportJobTests()
        {
            LocalEnv.Init();
            // Keyword costs: the first seeded day has two rows, on devices 0 and 1, and the next
            // day has one. One further row is dated after the first test's end, so it must stay
            // out.
            KuduFixture.Sql("DELETE FROM AD_BASE.AsyncReportJob WHERE cid=7; DELETE FROM AD_BASE.Account WHERE cid=7; DELETE FROM AD_BASE.KWCost WHERE cid=7;" +
                "INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (7,101,'bdacc',1,80,0);" +
                "INSERT INTO AD_BASE.KWCost (cid,accid,src1,src2,src3,dateline,device,impression,click,cost,updatetime) VALUES " +
                "(7,101,'11','21','31','2026-03-02',0,100,10,20,'2026-03-03 01:00:00'),(7,101,'11','21','32','2026-03-02',1,50,5,10,'2026-03-03 01:00:00')," +
                "(7,101,'11','21','31','2026-03-03',0,300,3,6,'2026-03-04 01:00:00'),(7,101,'11','21','31','2026-03-05',0,999,99,99,'2026-03-06 01:00:00');");
        }

        /// <summary>The daily report download's own steps for one job: its status, then its files.</summary>
        private class DailyDownload : BaseUnionDailyReport
        {
            public DailyDownload(string dir) { path = dir; }
            /// <summary>
            /// Exposes the base class's protected status check, which answers false until the job
            /// is done; the loop in Download asserts that fails stays empty after each false
            /// answer.
            /// </summary>
            public bool Done(int jobId, AGReportDownloadTask task, List<AGReportDownloadTask> fails, ref string msg) { return CheckJobStatus(jobId, task, fails, ref msg); }
            public bool Files(int jobId, AGReportDownloadTask task)
            {
                // The file step is non-public and takes a single object, an ArrayList holding the
                // job id and then the task twice, so it is found and called by reflection.
                MethodInfo files = typeof(BaseUnionDailyReport).GetMethod("DownLoadReportFile", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object) }, null);
                bool ok = (bool)files.Invoke(this, new object[] { new ArrayList { jobId, task, task } });
                // The base class's writer, if one is open, is closed here before Download reads
                // the CSV.
                if (writer != null) writer.Close();
                return ok;
            }
        }

        private static string[] Download(DateTime start, DateTime end)
        {
            AsyncReportJobInfo job = new AsyncReportJobInfo { cid = 7, accidList = new List<int> { 101 }, startDate = start, endDate = end, device = 2,
                reportStatLevel = (int)ReportOption.STAT_LEVEL.ACCID, reportTimeLevel = (int)ReportOption.TIME_LEVEL.DAY, columns = new List<string> { "rev1" } };
            // The service returns the job id as a string.
            int jobId = int.Parse(new AsyncJobManager().AddAsyncSearchJob(new AddAsyncSearchJobRequest { jobInfo = job }).jobid);

            string dir = Path.Combine(LocalEnv.Dir, "job" + jobId) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            Directory.CreateDirectory(Path.Combine(LocalEnv.Dir, "AGReport"));
            AGReportDownloadTask task = new AGReportDownloadTask { ReportName = "job" + jobId, StartDate = start, EndDate = end, Device = 2 };
            task.AccountList.Add(UserInfoHelper.GetInstance().Account.CurUserAccountInfo[0]);
            DailyDownload download = new DailyDownload(dir);
            List<AGReportDownloadTask> fails = new List<AGReportDownloadTask>();
            string msg = null;
            // Polls at most 60 times, half a second apart (about 30 seconds), and fails on any
            // reported failure or on the timeout.
            for (int i = 0; !download.Done(jobId, task, fails, ref msg); i++)
            {
                Assert.Empty(fails);
                Assert.True(i < 60, "the job did not finish");
                Thread.Sleep(500);
            }
            Assert.True(download.Files(jobId, task));
            return File.ReadAllLines(dir + task.ReportName + ".csv", Encoding.GetEncoding("GB2312"));
        }

        [Fact]
        public void QueuedSearchJobEndsAsTheCsvOfItsAccountsDays()
        {
            string[] lines = Download(new DateTime(2026, 3, 2), new DateTime(2026, 3, 4));

            string[] header = lines[0].Split('\t');
            Assert.Equal("rev1", header.Last());
            string[] cols = { "accid", "accname", "startdiff", "sumimp", "sumclick", "sumcost" };
            // Each data line is cut down to six columns found by name in the header, so the
            // service's column order does not matter.
            string[][] rows = lines.Skip(1).Select(l => l.Split('\t')).Select(v => cols.Select(c => v[Array.IndexOf(header, c)]).ToArray()).ToArray();
            // With the job's device 2, the expected first row is the sum of that day's two device
            // rows (100+50, 10+5, 20+10). The in-between day has no cost rows and so no line.
            Assert.Equal(new[]
            {
                new[] { "101", "bdacc", "2026-03-02", "150", "15", "30" },
                new[] { "101", "bdacc", "2026-03-03", "300", "3", "6" },
            }, rows);
        }

        [Fact]
        public void QueuedSearchJobOverDaysWithoutFiguresEndsAsAHeaderOnly()
        {
            string[] lines = Download(new DateTime(2026, 1, 10), new DateTime(2026, 1, 11));

            // A range with no seeded cost rows gives the header line alone, with accid as its
            // second column.
            Assert.Equal("accid", Assert.Single(lines).Split('\t')[1]);
        }
    }
}

/*
 * Checks that the report the factory makes for type 8 returns false, rather than throwing, when
 * given a null task and an empty task list.
 */
using System.ComponentModel;
using NorraTor.DataController.Report;
using NorraTor.Entity;
using Xunit;

namespace NorraTor.DataController.Tests
{
    [Collection("local db")]
    public class ReportTaskTests
    {
        public ReportTaskTests() { LocalEnv.Init(); }

        [Fact]
        public void QihooSearchReportWithoutATaskFailsInsteadOfThrowing()
        {
            string msg = string.Empty;
            var report = AGReportFactory.GetInstance().CreateAGReport(8);
            Assert.False(report.DownLoadReport(null, new BindingList<AGReportDownloadTask>(), ref msg));
        }
    }
}

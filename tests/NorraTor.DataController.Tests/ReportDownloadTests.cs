using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using NorraTor.Common;
using NorraTor.DataController.Report;
using NorraTor.Entity;
using Xunit;

namespace NorraTor.DataController.Tests
{
    /// <summary>
    /// Report download tasks through 018 (DataReader -> AsyncReportService) and the report file of
    /// 018's answer written as the CSV the client opens (AGReportDataController over ReportConfig.xml).
    /// </summary>
    [Collection("local db")]
    public class ReportDownloadTests : IClassFixture<Host018>
    {
        public ReportDownloadTests(Host018 host)
        {
            AdApiEnv.Init();
            foreach (string s in new[] { "AsyncReportService", "CustomerReportService", "RevWebService" })
                AdApiEnv.App[s + "Addr"] = "http://127.0.0.1:8018/" + s + ".asmx";
            UserInfoHelper.GetInstance().Account.IsKudu = false;
            // the revenue definitions the client has read at sign-in: none
            UserInfoHelper.GetInstance().Custom.CustomCols = new List<AGRevDef>();
        }

        private static AGReportDownloadTask Task(int type, string name)
        {
            AGReportDownloadTask t = new AGReportDownloadTask
            {
                TaskType = type, ReportName = name, StatementType = "8", ReportGrain = "2",
                StartDate = DateTime.Today.AddDays(-7), EndDate = DateTime.Today.AddDays(-1),
            };
            t.AccountList.Add(UserInfoHelper.GetInstance().Account.CurUserAccountInfo[0]);
            foreach (string col in new[] { "账户", "展现", "点击", "消费" }) t.SelectedDataItems.Add(new NameValuePair { Name = col });
            return t;
        }

        [Fact]
        public void ReportFileOf018IsWrittenAsCsvWithTheChosenColumns()
        {
            string src = Path.Combine(LocalEnv.Dir, "rpt_src") + Path.DirectorySeparatorChar;
            string dst = Path.Combine(LocalEnv.Dir, "rpt_out") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(src);
            Directory.CreateDirectory(dst);
            // the columns of 018's account report rows; a row without impressions is left out
            File.WriteAllText(src + "cost.csv",
                "accname\tmediaid\tstartdiff\tenddiff\tsumimp\tsumclick\tsumcost\r\n" +
                "bdacc\t1\t2026-03-01\t2026-03-07\t1200\t30\t45.5\r\n" +
                "smacc\t15\t2026-03-01\t2026-03-07\t0\t0\t0\r\n", Encoding.GetEncoding("GB2312"));

            Assert.True(new AGReportDataController().GetAGReport(Task(2, "cost"), "cost", "cost", src, dst));

            string[] lines = File.ReadAllLines(dst + "cost.csv", Encoding.GetEncoding("GB2312"));
            Assert.Equal(new[] { "账户\t展现\t点击\t消费", "bdacc\t1200\t30\t45.5" }, lines);
        }

        [Fact]
        public void CostReportTaskRefusedBy018FailsWithoutAFile()
        {
            // 018's licence check refuses the client (the user centre grants no licence): the job
            // is not taken, and the task ends as the client ends a failed submission.
            string msg = string.Empty;
            AGReportDownloadTask task = Task(2, "refused" + Guid.NewGuid().ToString("N"));
            var report = AGReportFactory.GetInstance().CreateAGReport(2);
            Assert.False(report.DownLoadReport(task, new BindingList<AGReportDownloadTask> { task }, ref msg));
            Assert.Equal("下载失败原因：服务器连接错误", msg);
        }

        [Fact]
        public void RevenueReportTaskRefusedBy018Fails()
        {
            // The revenue report (and the conversion detail report built on it) first asks 018 for
            // the accounts' update times. Refused, the client gets no answer; the code goes on with
            // none and the task ends failed with the error it met as its message.
            string msg = string.Empty;
            AGReportDownloadTask task = Task(1, "rev" + Guid.NewGuid().ToString("N"));
            var report = AGReportFactory.GetInstance().CreateAGReport(1);
            Assert.False(report.DownLoadReport(task, new BindingList<AGReportDownloadTask> { task }, ref msg));
            Assert.NotEmpty(msg);
        }
    }
}

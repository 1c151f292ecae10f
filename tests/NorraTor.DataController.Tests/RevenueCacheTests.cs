/*
 * Stores one downloaded revenue day in the local report database. A one-row file is registered as
 * a download record along with its monthly tables, and then the background process takes the day
 * from its waiting list and writes its rows. The test checks that processing waits while the
 * manager is inactive, and that afterwards the stored row and the record status have changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using NorraTor.DataController.BackGroundPro;
using NorraTor.DataController.Report;
using NorraTor.Entity;
using Xunit;

namespace NorraTor.DataController.Tests
{
    [Collection("local db")]
    public class RevenueCacheTests
    {
        public RevenueCacheTests() { LocalEnv.Init(); }

        /// <summary>The report download's own steps around one downloaded revenue day.</summary>
        private class RevenueCache : ReportDownloadUtils
        {
            public void Prepare(AGReportDownloadTask job, Dictionary<string, AGDownLoadInfo> days)
            {
                CreateDataTable(days);                                                   // monthly tables
                AddDownLoadInfoToDB(new Dictionary<int, AGReportDownloadTask> { { 1, job } }, days); // download records
            }
            public Dictionary<string, AGDownLoadInfo> Records() { return GetExistDownloadInfoFromDB(); }
            public DataTable Stored(string month, string ckey) { return GetKeywordDailyReportDataFromDB(month, ckey, false); }
        }

        [Fact]
        public void DownloadedRevenueDayIsStoredByTheBackgroundProcess()
        {
            DateTime day = new DateTime(2026, 3, 9);
            // The key is account id, report day as yyyyMMdd and device, joined by underscores; the
            // same key finds both the record and the stored rows.
            string ckey = "101_" + day.ToString("yyyyMMdd") + "_2";
            string file = Path.Combine(LocalEnv.Dir, "7_101_20260309.csv");
            File.WriteAllText(file,
                "cid\taccid\taccname\tstartdiff\tenddiff\tdes1\tdes2\tdes3\tsrc1\tsrc2\tsrc3\tsumimp\tsumcost\tsumclick\torev\trev1\r\n" +
                "7\t101\tbdacc\t2026-03-09\t2026-03-09\tplan A\tunit A\tflowers\t11\t21\t31\t120\t8.5\t6\t30\t12.5\r\n", Encoding.GetEncoding("GB2312"));
            AGDownLoadInfo info = new AGDownLoadInfo { CKey = ckey, Cid = 7, Accid = 101, RptDate = day, Device = 2, UpdateTime = day.AddHours(5), FileName = file, Status = 1 };
            AGReportDownloadTask job = new AGReportDownloadTask { Device = 2, StartDate = day, EndDate = day, AccountList = new List<TalneVan> { new TalneVan { Accid = 101, Accname = "bdacc" } } };

            RevenueCache cache = new RevenueCache();
            cache.Prepare(job, new Dictionary<string, AGDownLoadInfo> { { ckey, info } });

            // The manager is a shared singleton, so its waiting list is cleared before this test's
            // one day is added.
            BackGroundProManager bg = BackGroundProManager.GetInstance();
            bg.ClearWaitingTaskList();
            bg.AddWaitingTaskInfo(info);
            bg.IsActive = false;                 // a revenue download is running: nothing is stored
            // ProcessNext returns false and leaves the day waiting while IsActive is false; once
            // IsActive is true, it processes the day and the list empties.
            Assert.False(bg.ProcessNext());
            Assert.Equal(1, bg.WaitingCount);
            bg.IsActive = true;
            Assert.True(bg.ProcessNext());
            Assert.Equal(0, bg.WaitingCount);

            // Stored rows are looked up by month as yyyyMM together with the day's key.
            DataTable stored = cache.Stored("202603", ckey);
            DataRow row = Assert.Single(stored.Rows.Cast());
            Assert.Equal("flowers", row["des3"]);
            // rev1, the file's last column, is read back as a number.
            Assert.Equal(12.5, Convert.ToDouble(row["rev1"]));
            Assert.Equal(2, cache.Records()[ckey].Status);   // day marked as stored
        }
    }
}

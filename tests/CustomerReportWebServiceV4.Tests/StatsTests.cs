/*
 * Checks three report queries against rows seeded for one customer id: region click stats, hourly
 * stats, and keyword analysis that joins cost, event revenue, keyword and account status rows by
 * day. Each test inserts its own rows after the constructor has cleared that customer's rows from
 * the base tables. The month-split test also creates and drops its own table copies and swaps an
 * appSettings value in memory, restoring both in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    // F (click-arrival stats, AHStatsService) and B2 (keyword analysis, OptService) behind the check.
    public class StatsTests : TestBase
    {
        /// <summary>
        /// The constructor's DELETE statements spell out this same value, so the two must change
        /// together.
        /// </summary>
        const int Cid = 91010;

        public StatsTests(ServiceFixture f) : base(f)
        {
            // Runs before every test, since xUnit builds a new instance per test, and removes only
            // this customer's rows from the shared tables.
            foreach (string t in new[] { "RegionTrackStats", "CustomerTrackStats", "KWCost", "AD3", "TEs_EvtDate", "AdStatusCount" })
                f.Exec("DELETE FROM AD_BASE." + t + " WHERE cid=91010");
        }

        [Fact]
        public void GetRegionStatus_ListsRegionClicksAndIpsInTheRange()
        {
            // One row lies inside the range and one on the end day, yet only the first is expected
            // back; a result reads region_click_ip, so region 11 with 30 clicks and 20 IPs gives
            // 11_30_20.
            F.Exec("INSERT INTO AD_BASE.RegionTrackStats (cid,regionid,click,ip,dateline) VALUES (91010,11,30,20,'2026-03-02'),(91010,12,5,5,'2026-03-09')");

            List<string> s = new AreaStatusManager().GetRegionStatus(new DateTime(2026, 3, 1), new DateTime(2026, 3, 9), Cid);

            Assert.Equal(new[] { "11_30_20" }, s.ToArray());
        }

        [Fact]
        public void GetHourlyStatus_ListsTheHourlyRowsByHour()
        {
            // Both rows fall on the queried day, but only the statstype 1 row is expected, as
            // hour_click_ip: 14_7_6.
            F.Exec("INSERT INTO AD_BASE.CustomerTrackStats (cid,statstype,click,ip,dateline) VALUES (91010,1,7,6,'2026-03-02 14:00:00'),(91010,0,9,9,'2026-03-02 15:00:00')");

            List<string> s = new HourlyStatusManager().GetHourlyStatus(new DateTime(2026, 3, 2), new DateTime(2026, 3, 3), Cid);

            Assert.Equal(new[] { "14_7_6" }, s.ToArray());
        }

        [Fact]
        public void GetKWAnalysisData_JoinsCostEventsAndKeywordStatusByDay()
        {
            // The keyword row shares account 2 and src3 k1 with the cost, event and status rows,
            // so all four can join on that keyword and day.
            F.Exec("INSERT INTO AD_BASE.AD3 (cid,accid,src3,des3,qs) VALUES (91010,2,'k1','shoes',6)");
            F.Exec("INSERT INTO AD_BASE.KWCost (cid,accid,src3,dateline,device,qs,impression,click,cost) VALUES (91010,2,'k1','2026-03-02',0,6,100,5,10)");
            F.Exec("INSERT INTO AD_BASE.TEs_EvtDate (cid,src3,evtdatetime,device,orev) VALUES (91010,'k1','2026-03-02',0,30)");
            F.Exec("INSERT INTO AD_BASE.AdStatusCount (cid,accid,dateline,valid,invalid,quality3) VALUES (91010,2,'2026-03-02',3,1,3)");
            AnalysisOption o = new AnalysisOption { startDate = new DateTime(2026, 3, 1), endDate = new DateTime(2026, 3, 3), accidList = new List<int> { 2 } };

            AnalysisDataRes r = Assert.Single(new AnalysisManager().GetKWAnalysisData(o, Cid));

            // Each expected figure traces to one seeded row: qs, click and cost from KWCost, orev
            // from TEs_EvtDate, valid from AdStatusCount.
            Assert.Equal(new DateTime(2026, 3, 2), r.dateline);
            Assert.Equal(6, r.qs);
            Assert.Equal(5, r.click);
            Assert.Equal(10, r.cost);
            Assert.Equal(30, r.orev);
            Assert.Equal(3, r.valid);
        }

        [Fact]
        public void GetKWAnalysisData_ReadsEveryMonthTableOfTheRange()
        {
            string[] tables = { "AD_BASE.KWCost_202603", "AD_BASE.KWCost_202604", "AD_BASE.TEs_EvtDate_202603", "AD_BASE.TEs_EvtDate_202604" };
            foreach (string t in tables)
            {
                // Dropping first keeps a copy left by an earlier failed run from making CREATE
                // fail; Substring strips the underscore and six digits to name the base table
                // whose columns the copy takes.
                F.Exec("DROP TABLE IF EXISTS " + t);
                F.Exec("CREATE TABLE " + t + " LIKE " + t.Substring(0, t.Length - 7));
            }
            F.Exec("INSERT INTO AD_BASE.AD3 (cid,accid,src3,des3,qs) VALUES (91010,2,'k1','shoes',6)");
            // The cost rows sit in the month tables on either side of the month boundary, and
            // revenue sits only in the later event table, so the range can only be filled by
            // reading both months.
            F.Exec("INSERT INTO AD_BASE.KWCost_202603 (cid,accid,src3,dateline,device,qs,impression,click,cost) VALUES (91010,2,'k1','2026-03-31',0,6,100,5,10)");
            F.Exec("INSERT INTO AD_BASE.KWCost_202604 (cid,accid,src3,dateline,device,qs,impression,click,cost) VALUES (91010,2,'k1','2026-04-01',0,6,100,5,20)");
            F.Exec("INSERT INTO AD_BASE.TEs_EvtDate_202604 (cid,src3,evtdatetime,device,orev) VALUES (91010,'k1','2026-04-01',0,30)");
            AnalysisOption o = new AnalysisOption { startDate = new DateTime(2026, 3, 30), endDate = new DateTime(2026, 4, 2), accidList = new List<int> { 2 } };
            // One table a month, as a customer's date-split tables are named (in the loaded appSettings).
            object config = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Reaches the loaded Configuration through non-public members so that its AppSettings
            // can be edited in memory.
            KeyValueConfigurationCollection app = ((Configuration)config.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(config)).AppSettings.Settings;
            string format = app["MySQLPackage.DateTableNameFormat"].Value;
            app.Remove("MySQLPackage.DateTableNameFormat");
            // The test relies on this format naming each month's table the way the copies above
            // are named.
            app.Add("MySQLPackage.DateTableNameFormat", "{0}.{1}_{3}");
            try
            {
                List<AnalysisDataRes> rows = new AnalysisManager().GetKWAnalysisData(o, Cid);

                // Ordered by day, the costs read 10 then 20, and revenue 30 on the later day shows
                // the later event table was read as well.
                Assert.Equal(new double[] { 10, 20 }, rows.OrderBy(r => r.dateline).Select(r => r.cost).ToArray());
                Assert.Equal(30, rows.Single(r => r.dateline == new DateTime(2026, 4, 1)).orev);
            }
            finally
            {
                // Runs even when an assertion fails, so later tests see the original setting and
                // no month tables.
                app.Remove("MySQLPackage.DateTableNameFormat");
                app.Add("MySQLPackage.DateTableNameFormat", format);
                foreach (string t in tables)
                    F.Exec("DROP TABLE " + t);
            }
        }
    }
}

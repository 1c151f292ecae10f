/*
 * Drives DataReader against the hosts that ServiceFixture starts and the shared MySQL database.
 * Most tests seed rows for their own account ids through Exec, call one DataReader method, check
 * the merged result, and delete those rows in a finally. They also delete the same rows before
 * seeding, so a run that stopped early leaves no duplicates. The quota and task tests rely on
 * Guid-suffixed names instead of seeded rows. Exec is internal so CustomerReportServiceTests can
 * empty and refill the media table.
 */
using System;
using System.IO;
using MySql.Data.MySqlClient;
using NorraTor.Entity;
using NorraTor.Entity.TaskManager;
using System.Linq;
using System.Collections.Generic;
using Xunit;

namespace NorraTor.DDL.Tests
{
    // The quota and the account-structure download (stubs/ClientServices in the host) and the search
    // words, tracking events and offline reports of the Kudu REST API (stubs/KuduRest) and the server tasks of the scheduler
    // (stubs/ClientServices), each from DataReader.
    [Collection("services")]
    public class OutsideServicesTests
    {
        /// <summary>
        /// Convert Zero Datetime=true makes MySQL zero dates read as DateTime.MinValue instead of
        /// throwing.
        /// </summary>
        const string Db = "Server=127.0.0.1;Port=3306;Uid=norrator;Pwd=norrator;CharSet=utf8mb4;SslMode=None;Convert Zero Datetime=true";

        public OutsideServicesTests(ServiceFixture fx) { }

        /// <summary>
        /// Each statement opens and closes its own connection with no transaction, so when several
        /// Exec calls run in a row, a failing one leaves the earlier ones applied.
        /// </summary>
        internal static void Exec(string sql)
        {
            using (MySqlConnection c = new MySqlConnection(Db))
            {
                c.Open();
                new MySqlCommand(sql, c).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Traces the balance: setting it to 10 returns 10, and spending 4 leaves 6. Spending 7 is
        /// more than 6, so it returns -1 and the balance stays 6. A top-up under customer 1002, not
        /// the one the account was set for, returns -1. Topping up 5 under 1001 then gives 11,
        /// which GetQuota reads back.
        /// </summary>
        [Fact]
        public void Quota_IsSetToppedUpAndSpent_NotBeyondWhatIsLeft()
        {
            DataReader reader = new DataReader();
            // The quota rows are never deleted, so each run needs an account name of its own.
            string acc = "acc" + Guid.NewGuid().ToString("N").Substring(0, 8);

            Assert.Equal(10, reader.InitQuota(1001, 1, acc, 10));
            Assert.Equal(6, reader.ExpendQuota(1001, acc, 4));
            Assert.Equal(-1, reader.ExpendQuota(1001, acc, 7));
            Assert.Equal(-1, reader.AddQuota(1002, acc, 5));
            Assert.Equal(11, reader.AddQuota(1001, acc, 5));
            Assert.Equal(11, reader.GetQuota(acc));
        }

        [Fact]
        public void AccountStructure_IsDownloadedAndUnpacked()
        {
            Exec("DELETE FROM AD_BASE.Account WHERE cid=1001 AND accid=9077");
            Exec("DELETE FROM AD_BASE.AD1 WHERE cid=1001 AND accid=9077");
            Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (1001,9077,'shop',1,1,0)");
            Exec("INSERT INTO AD_BASE.AD1 (cid,accid,src1,des1) VALUES (1001,9077,'11','鲜花计划')");
            // The trailing separator is needed because the expected file names below are appended
            // to dir directly.
            string dir = Path.Combine(Path.GetTempPath(), "ddl-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            try
            {
                TalneVan account = new TalneVan { Accid = 9077, Accname = "shop", MediaId = 1, ChannelId = 1, ChannelTypeId = 1 };

                new DataReader().DownLoadAGData(dir, account, "20261213");

                // The file name joins the signed-in user, the account name, a per-table word and
                // the date string passed in. The plan file must hold the name seeded in AD1.des1.
                string plans = File.ReadAllText(dir + "demo_shop_计划_20261213.txt");
                Assert.Contains("鲜花计划", plans);
                Assert.True(File.Exists(dir + "demo_shop_关键词_20261213.txt"));
            }
            finally
            {
                Directory.Delete(dir, true);
                Exec("DELETE FROM AD_BASE.Account WHERE cid=1001 AND accid=9077");
                Exec("DELETE FROM AD_BASE.AD1 WHERE cid=1001 AND accid=9077");
            }
        }
    
        /// <summary>
        /// Both 9078 and 9079 have rows, but only 9078 is asked for over March. The April row and
        /// the other account's row drop out, and the two March rows merge into one: clicks 3+4=7,
        /// orev 1.5+2.5=4.0, and rev1 1+2=3, which lands in REV[0]. AccName comes from the seeded
        /// Account row.
        /// </summary>
        [Fact]
        public void KuduSearchWords_AreReadPageByPageAndMergedOverThePeriod()
        {
            Exec("DELETE FROM AD_BASE.Account WHERE cid=1001 AND accid IN (9078, 9079)");
            Exec("DELETE FROM AD_BASE.SearchWordCostAndRev WHERE cid=1001 AND accid IN (9078, 9079)");
            Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (1001,9078,'kshop',1,1,0),(1001,9079,'other',1,1,0)");
            Exec("INSERT INTO AD_BASE.SearchWordCostAndRev (cid,accid,src3,searchword,dateline,click,orev,rev1) VALUES "
                + "(1001,9078,'s1','鲜花','2026-03-01',3,1.5,1),(1001,9078,'s1','鲜花','2026-03-02',4,2.5,2),"
                + "(1001,9078,'s1','鲜花','2026-04-01',9,9,9),(1001,9079,'s2','快递','2026-03-01',5,5,5)");
            try
            {
                var rows = new DataReader().GetAGSearchWordDataForKudu(new[] { 9078 }, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), "8");

                AGReportData row = Assert.Single(rows);
                Assert.Equal("鲜花", row.SearchWord);
                Assert.Equal("kshop", row.AccName);
                Assert.Equal(7, row.Click);
                Assert.Equal(4.0, row.Orev);
                Assert.Equal(3.0, row.REV[0]);
            }
            finally
            {
                Exec("DELETE FROM AD_BASE.Account WHERE cid=1001 AND accid IN (9078, 9079)");
                Exec("DELETE FROM AD_BASE.SearchWordCostAndRev WHERE cid=1001 AND accid IN (9078, 9079)");
            }
        }
    
        /// <summary>
        /// Walks one task through its life. A fresh task is listed with Status 1 and not paused.
        /// Pausing sets Pause. An update replaces the scope address, which the list shows as
        /// TriggerUrl. A second delete of the same task returns false.
        /// </summary>
        [Fact]
        public void ServerTasks_AreAddedListedPausedUpdatedAndDeleted()
        {
            DataReader reader = new DataReader();
            // The list is searched by this name, so it must not clash with tasks left by other
            // runs.
            string name = "rank" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AGTask task = new AGTask { AppId = 2, Cid = 1001, TaskName = name, TaskType = AGTask.groupid.ranktask, CronType = AGTask.scheduleType.cron, Cronexp = "0 0 8 * * ?", ScopeUrl = "http://127.0.0.1/scope1.xml" };
            task.TaskSchedule.StartDate = new DateTime(2026, 1, 1);
            task.TaskSchedule.EndDate = new DateTime(2026, 12, 31);

            Assert.True(reader.AddTaskConifg(task));
            AGTaskListClass listed = reader.GetClientTaskBindingList().Single(t => t.Name == name);
            Assert.Equal(AGTask.groupid.ranktask, listed.Groupid);
            Assert.Equal(AGTask.scheduleType.cron, listed.CronType);
            Assert.Equal(1, listed.Status);
            Assert.False(listed.Pause);
            // A task that has only just been added has no results.
            Assert.Empty(reader.CheckTaskResult(new AGTask { TaskKey = listed.TaskKey, Cid = 1001 }));

            Assert.True(reader.UpdateTaskConfigStatus(listed, true));
            Assert.True(reader.GetClientTaskBindingList().Single(t => t.Name == name).Pause);

            // The update is matched by the key read from the listed entry; the rest of task is
            // sent again with only ScopeUrl changed.
            task.TaskKey = listed.TaskKey;
            task.ScopeUrl = "http://127.0.0.1/scope2.xml";
            Assert.True(reader.UpdateTaskConfig(task));
            Assert.Equal("http://127.0.0.1/scope2.xml", reader.GetClientTaskBindingList().Single(t => t.Name == name).TriggerUrl);

            Assert.True(reader.DeleteTaskConfig(listed));
            Assert.DoesNotContain(reader.GetClientTaskBindingList(), t => t.Name == name);
            Assert.False(reader.DeleteTaskConfig(listed));
        }
    
        /// <summary>
        /// Two events are seeded, ids 7 and 8, and the call with 7, 7 must return only the order
        /// event of id 7. Route r1 has level 1 entered on 2026-03-04, inside the period, and level
        /// 2 entered on 2026-01-01, before it. Only level 1 comes back in clicks, on one page.
        /// </summary>
        [Fact]
        public void KuduTrackingEvents_ComeWithTheClicksOfTheirRoute()
        {
            Exec("DELETE FROM AD_BASE.Account WHERE cid=1001 AND accid=9080");
            Exec("DELETE FROM AD_BASE.TEs_EvtDate WHERE cid=1001 AND accid=9080");
            Exec("DELETE FROM AD_BASE.TEs_Route WHERE cid=1001 AND accid=9080");
            Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (1001,9080,'tshop',1,1,0)");
            Exec("INSERT INTO AD_BASE.TEs_EvtDate (cid,accid,src3,evtdatetime,eventid,rkey,evtp1) VALUES "
                + "(1001,9080,'s1','2026-03-05',7,'r1','order'),(1001,9080,'s1','2026-03-06',8,'r2','visit')");
            Exec("INSERT INTO AD_BASE.TEs_Route (cid,accid,rkey,level,src3,indatetime,evtdatetime) VALUES "
                + "(1001,9080,'r1',1,'s1','2026-03-04 10:00:00','2026-03-05'),(1001,9080,'r1',2,'s1','2026-01-01 10:00:00','2026-03-05')");
            try
            {
                int pages;
                List<LevelClick> clicks;
                var events = new DataReader().GetTrackingEventDataForKudu(new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 7, 7, 1, out pages, out clicks);

                AGTrackingEvt evt = Assert.Single(events);
                Assert.Equal("order", evt.Evtp1);
                Assert.Equal("tshop", evt.AccName);
                Assert.Equal(1, pages);
                LevelClick click = Assert.Single(clicks);
                Assert.Equal("r1", click.Eventrkey);
                Assert.Equal(1, click.Level);
            }
            finally
            {
                Exec("DELETE FROM AD_BASE.Account WHERE cid=1001 AND accid=9080");
                Exec("DELETE FROM AD_BASE.TEs_EvtDate WHERE cid=1001 AND accid=9080");
                Exec("DELETE FROM AD_BASE.TEs_Route WHERE cid=1001 AND accid=9080");
            }
        }
    
        /// <summary>
        /// For account 9081, keyword k1 on 1 and 2 March merges into one line: clicks 3+4=7 and
        /// cost 1.5+2=3.5. The k2 row on 1 April falls outside the period. The line starts with the
        /// period written as start~end, then accid and src1 to src3, then the chosen fields in the
        /// order added.
        /// </summary>
        [Fact]
        public void KuduReport_IsMadeAndItsFileAddressAnswered()
        {
            Exec("DELETE FROM AD_BASE.KWCost WHERE cid=1001 AND accid=9081");
            Exec("INSERT INTO AD_BASE.KWCost (cid,accid,src1,src2,src3,dateline,impression,click,cost) VALUES "
                + "(1001,9081,'p1','u1','k1','2026-03-01',100,3,1.5),(1001,9081,'p1','u1','k1','2026-03-02',50,4,2),(1001,9081,'p1','u1','k2','2026-04-01',9,9,9)");
            try
            {
                DataReader reader = new DataReader();
                AGReportDownloadTask task = new AGReportDownloadTask { ReportGrain = "12", StatementType = "8", Device = 0, StartDate = new DateTime(2026, 3, 1), EndDate = new DateTime(2026, 3, 31) };
                task.AccountList.Add(new TalneVan { Accid = 9081 });
                // Plain columns are given RevIndex -1 and a KuduField; click and cost end the
                // expected header in the order they are added.
                task.SelectedDataItems.Add(new NameValuePair { Name = "click", Value = new Column { RevIndex = -1, KuduField = "click" } });
                task.SelectedDataItems.Add(new NameValuePair { Name = "cost", Value = new Column { RevIndex = -1, KuduField = "cost" } });

                string id = reader.AddAGReportDownloadTaskForKudu(task);
                string url;
                // The status is read once, right after adding, and must already be Downloadded
                // with the file's address in url.
                AGReportDownloadStatus status = reader.GetAGReportDownloadTaskStatusForKudu(id, out url);

                Assert.Equal(DownLoadStatus.Downloadded, status.StatusCode);
                // The served file separates lines with CRLF; Trim drops the final one so no empty
                // last line is split off.
                string[] lines = new System.Net.WebClient().DownloadString(url).Trim().Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.Equal("period,accid,src1,src2,src3,click,cost", lines[0]);
                Assert.Equal("2026-03-01~2026-03-31,9081,p1,u1,k1,7,3.5", Assert.Single(lines.Skip(1)));
            }
            finally
            {
                Exec("DELETE FROM AD_BASE.KWCost WHERE cid=1001 AND accid=9081");
            }
        }

        /// <summary>
        /// A rev3 column, RevIndex 3 with no KuduField, at grain "12" makes the task fail. The
        /// status is Error and the address comes back as an empty string, not null.
        /// </summary>
        [Fact]
        public void KuduReport_AFieldTheLevelDoesNotHoldFails()
        {
            AGReportDownloadTask task = new AGReportDownloadTask { ReportGrain = "12", StatementType = "8", StartDate = new DateTime(2026, 3, 1), EndDate = new DateTime(2026, 3, 31) };
            task.AccountList.Add(new TalneVan { Accid = 9081 });
            task.SelectedDataItems.Add(new NameValuePair { Name = "rev3", Value = new Column { RevIndex = 3 } });
            DataReader reader = new DataReader();

            string url;
            Assert.Equal(DownLoadStatus.Error, reader.GetAGReportDownloadTaskStatusForKudu(reader.AddAGReportDownloadTaskForKudu(task), out url).StatusCode);
            Assert.Equal("", url);
        }
    }
}

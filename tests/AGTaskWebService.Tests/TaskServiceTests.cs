/*
 * Drives the task service end to end through its SOAP client, checking that each write comes back
 * through the matching read. Some steps call the in-process task manager and database helper
 * directly. The constructor points the in-process data layer at the service's own
 * datasource.config, so rows written here and rows written through the service share one database.
 * The main test builds a group, a task and a schedule, links them, reads them back and adds a
 * result from this process. It then deletes in an order that also removes that result. Other tests
 * cover an empty group, result file reads and the per-customer database lookup.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using AGTaskWebService.entity;
using AGTaskWebService.operation;
using LorneNix;
using Xunit;

namespace AGTaskWebService.Tests
{
    /// <summary>J7 through the task .asmx in the ASP.NET host; the task runner's side
    /// (AddTaskResult, GetAllUkeys) in this process over the same SQL Server stand-in.</summary>
    [Collection("services")]
    public class TaskServiceTests
    {
        /// <summary>
        /// Shared fixture. AppFolder gives the paths of the config file and the result log folder.
        /// </summary>
        readonly ServiceFixture fx;
        readonly TaskClient client = new TaskClient();
        /// <summary>
        /// xUnit creates a new instance for each test, so a static flag makes the config load
        /// happen once. The lock keeps two constructors from loading it at the same moment.
        /// </summary>
        static readonly object initLock = new object();
        static bool loaded;

        public TaskServiceTests(ServiceFixture fx)
        {
            this.fx = fx;
            lock (initLock)
            {
                if (!loaded)
                {
                    DBConfig.LoadConfig(Path.Combine(fx.AppFolder, "datasource.config"), "product");
                    loaded = true;
                }
            }
        }

        [Fact]
        public void J7_TaskGroupInfoScheduleAndResult()
        {
            // The group starts with no tasks; the update below fills in TaskIDs.
            AGTaskGroup group = new AGTaskGroup { CID = 1001, TaskName = "night", TaskIDs = "", BeginTime = DateTime.Now, EndTime = DateTime.Now.AddDays(1) };
            int groupId = client.AddTaskGroup(SoapClient.Demo(), group);
            Assert.True(groupId > 0);

            AGTaskInfo info = new AGTaskInfo { CID = 1001, TaskName = "bid down", TaskType = "0", Status = "0" };
            info.Detail = new List<string[]> { new[] { "acc1", "plan", "unit", "kw", "x", "uk9" } };
            string taskId = client.AddTaskInfo(SoapClient.Demo(), info);
            // Task ids come back prefixed with the customer id and an underscore, here "1001_".
            Assert.StartsWith("1001_", taskId);

            // The update must carry the id returned by AddTaskGroup, so that group now names the
            // new task.
            group.ID = groupId;
            group.TaskIDs = taskId;
            Assert.Equal(1, client.UpdateTaskGroup(SoapClient.Demo(), group));
            Assert.Equal(1, client.UpdateTaskGroupPause(SoapClient.Demo(), groupId, 1));
            AGTaskGroup listed = client.GetAGTaskGroupData(SoapClient.Demo()).Single(g => g.ID == groupId);
            Assert.Equal(taskId, listed.TaskIDs);
            Assert.Equal(1, listed.Pause);

            // The one-time dates are fixed so the read-back can be compared exactly, unlike the
            // group's DateTime.Now times.
            AGTaskScheduleConfig schedule = new AGTaskScheduleConfig { TaskID = taskId, TaskBegin = "08:00", TaskEnd = "20:00", RunType = "1", OneTimeBeginDate = new DateTime(2026, 1, 2, 8, 0, 0), OneTimeEndDate = new DateTime(2026, 1, 3, 8, 0, 0) };
            int scheduleId = client.AddTaskScheduleConfig(SoapClient.Demo(), schedule);
            Assert.True(scheduleId > 0);
            schedule.ID = scheduleId;
            schedule.TaskEnd = "21:00";
            Assert.Equal(1, client.UpdateTaskScheduleConfig(SoapClient.Demo(), schedule));

            AGTaskInfo all = client.GetAllTaskInfoData(SoapClient.Demo(), taskId);
            Assert.Equal("bid down", all.TaskName);
            // The detail row comes back wider than it went in. The sixth value sent, "uk9", sits
            // at index 7, and the first, "acc1", sits at index 1.
            Assert.Equal("uk9", all.Detail.Single()[7]);
            Assert.Equal("acc1", all.Detail.Single()[1]);
            AGTaskScheduleConfig time = all.AllTaskTime.Single();
            Assert.Equal("21:00", time.TaskEnd);
            Assert.Equal(new DateTime(2026, 1, 2, 8, 0, 0), time.OneTimeBeginDate);

            // the task runner reports a result; the client reads it
            Assert.True(AGTaskManager.GetInstance().AddTaskResult(new AGTaskResult { TaskID = taskId, Result = "2", FileName = "r.xml" }) > 0);
            // The result was written in this process through AGTaskManager and is read back
            // through the service, with its file name intact.
            Assert.Equal("r.xml", client.GetAGTaskResultData(SoapClient.Demo(), taskId).Single().FileName);

            Assert.Equal(1, client.DelTaskScheduleConfig(SoapClient.Demo(), scheduleId));
            // A second delete of the same schedule id finds nothing and returns -1.
            Assert.Equal(-1, client.DelTaskScheduleConfig(SoapClient.Demo(), scheduleId));

            // Deleting the group with its task id also clears that task's results, as the last
            // assertion shows.
            Assert.Equal(1, client.DelTaskGroup(SoapClient.Demo(), groupId, taskId));
            Assert.DoesNotContain(client.GetAGTaskGroupData(SoapClient.Demo()), g => g.ID == groupId);
            Assert.Empty(client.GetAGTaskResultData(SoapClient.Demo(), taskId));
        }

        [Fact]
        public void J7_AGroupWithoutTasksIsDeleted()
        {
            AGTaskGroup group = new AGTaskGroup { CID = 1001, TaskName = "empty", TaskIDs = "", BeginTime = DateTime.Now, EndTime = DateTime.Now.AddDays(1) };
            int groupId = client.AddTaskGroup(SoapClient.Demo(), group);
            Assert.True(groupId > 0);
            // An empty task id string is accepted, and the group is still removed.
            Assert.Equal(1, client.DelTaskGroup(SoapClient.Demo(), groupId, ""));
            Assert.DoesNotContain(client.GetAGTaskGroupData(SoapClient.Demo()), g => g.ID == groupId);
        }

        [Fact]
        public void J7_ResultFileIsReadOnlyInsideTheLogFolder()
        {
            // A random eight-hex-digit part keeps the name from matching a file left by another
            // run.
            string name = "result" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".xml";
            File.WriteAllBytes(Path.Combine(fx.AppFolder, "AGTaskLog", name), new byte[] { 7, 8, 9 });
            // The service returns the raw bytes of a file in the AGTaskLog folder under the app
            // folder.
            Assert.Equal(new byte[] { 7, 8, 9 }, client.ReadRusultFileData(SoapClient.Demo(), name));
            // A name that climbs out of the log folder yields null rather than the file's bytes.
            Assert.Null(client.ReadRusultFileData(SoapClient.Demo(), "../Web.config"));
            File.Delete(Path.Combine(fx.AppFolder, "AGTaskLog", name));
        }

        [Fact]
        public void GetAllUkeysReadsTheCustomersOwnDatabase()
        {
            // Uses the "product" connection loaded in the constructor.
            DBHelper db = new DBHelper("product");
            db.ExecuteSql("CREATE DATABASE IF NOT EXISTS AD_BASE7");
            db.ExecuteSql("CREATE TABLE IF NOT EXISTS AD_BASE7.dbo.ADDesc (ID INT AUTO_INCREMENT PRIMARY KEY, CID INT, Ukey VARCHAR(100), tag INT DEFAULT 0)");
            // Rows for customer 7007 are deleted before the insert, so repeated runs start from
            // the same two rows.
            db.ExecuteSql("DELETE FROM AD_BASE7.dbo.ADDesc WHERE CID = @cid", new SqlParameter("@cid", 7007));
            db.ExecuteSql("INSERT INTO AD_BASE7.dbo.ADDesc (CID, Ukey, tag) VALUES (@cid, @u1, 1), (@cid, @u2, 0)", new SqlParameter("@cid", 7007), new SqlParameter("@u1", "k-on"), new SqlParameter("@u2", "k-off"));
            db.ExecuteSql("DELETE FROM AGUsers.dbo.CidDBConfig WHERE CID = @cid", new SqlParameter("@cid", 7007));
            // Maps customer 7007 to suffix "7", which matches the AD_BASE7 database created above.
            db.ExecuteSql("INSERT INTO AGUsers.dbo.CidDBConfig (CID, DBSuffix, DataSource) VALUES (@cid, @suffix, '')", new SqlParameter("@cid", 7007), new SqlParameter("@suffix", "7"));

            // The mapping is loaded after the insert, so the selector sees the new row.
            CidDBConfig.LoadCidDBConfig("product");
            Assert.Equal("7", CidDBSelector.GetSuffix(7007));
            // A customer with no mapping row gets an empty suffix.
            Assert.Equal("", CidDBSelector.GetSuffix(7008));
            // With false, only the tag 1 row's key is returned; "k-off", tagged 0, is left out.
            Assert.Equal(new List<string> { "k-on" }, AGTaskManager.GetInstance().GetAllUkeys(7007, false));
        }
    }
}

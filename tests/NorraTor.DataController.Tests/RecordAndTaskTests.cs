/*
 * Checks two local stores: an operation record inserted through RecordController and found again
 * by its key, and a report task saved as XML and read back with its scopes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorraTor.DataController.TaskManager;
using NorraTor.Entity.TaskManager;
using Xunit;

namespace NorraTor.DataController.Tests
{
    [Collection("local db")]
    public class RecordAndTaskTests
    {
        public RecordAndTaskTests() { LocalEnv.Init(); }

        [Fact]
        public void OperationRecordIsStoredAndFoundByItsKey()
        {
            RecordController rc = new RecordController();
            // A fresh key per run keeps the expected count at one, whatever the record table
            // already holds.
            string key = "batch-" + Guid.NewGuid().ToString("N");
            // The apostrophe in Des4 checks that quoted text is stored and returned unchanged.
            rc.InsertRecord(new RecordInfo { StartTime = new DateTime(2026, 1, 2, 3, 4, 5), EndTime = new DateTime(2026, 1, 2, 3, 5, 0), MediaId = 1, accid = 101, Des1 = "bdacc", Des2 = "keyword bid", Des3 = key, Des4 = "O'Brien", Cnt1 = 10, Cnt2 = 9, Cnt3 = 1, Cnt4 = 0, FileName = "log.txt" });
            var rows = rc.GetRecords(key);
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("O'Brien", rows.Rows[0]["des4"]);
            // An unknown key yields an empty table, not an error.
            Assert.Equal(0, rc.GetRecords("no-such-key").Rows.Count);
        }

        [Fact]
        public void ReportTaskXmlIsWrittenAndReadBack()
        {
            AGTask task = new AGTask { TaskName = "daily cost", Pause = false, SendEmail = true, EmailAddress = "ops@example.test" };
            task.TaskScope = new List<AGTaskScope>
            {
                new AGTaskScope { Grain = GrainLevel.Account, AccName = "bdacc", Mediaid = 1 },
                new AGTaskScope { Grain = GrainLevel.Plan, AccName = "bdacc", PlanName = "plan A", Mediaid = 1 },
            };
            // SaveAGTaskToXml returns the path it wrote, and that path is what the reader is
            // given.
            string file = TaskConfigWithXml.SaveAGTaskToXml(task, "t1.xml");
            Assert.True(File.Exists(file));

            AGTask back = TaskConfigWithXml.GetAGReportFromXml(file);
            Assert.Equal("daily cost", back.TaskName);
            Assert.True(back.SendEmail);
            Assert.Equal(2, back.TaskScope.Count);
            // Scopes come back in saved order, so index 1 is the plan-level scope.
            Assert.Equal("plan A", back.TaskScope[1].PlanName);
        }
    }
}

/*
 * Drives DataReader against the services that ServiceFixture brings up. A rule schema is added,
 * listed, read back by key and round-tripped as file bytes. A wrong password makes the schema
 * calls return null and -1, and a task info plus task group are added, paused and deleted. Each
 * test uses freshly generated keys or names, so rows left by earlier runs do not collide with
 * them.
 */
using System;
using System.IO;
using System.Linq;
using NorraTor.Common;
using NorraTor.DDL.TaskService;
using Xunit;
using AGSchema = NorraTor.Entity.AGSchema;

namespace NorraTor.DDL.Tests
{
    // Rule schemas and task groups: DataReader -> 016's AGRuleService.asmx / TaskService.asmx in the host.
    [Collection("services")]
    public class RuleAndTaskTests
    {
        readonly ServiceFixture fx;
        public RuleAndTaskTests(ServiceFixture fx) { this.fx = fx; }

        /// <summary>
        /// Returns "k" plus the first ten hex digits of a new Guid, eleven characters in all, which
        /// tells this test's rows apart from earlier ones.
        /// </summary>
        static string Key() { return "k" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        [Fact]
        public void RuleSchemas_AddListUploadDownload()
        {
            DataReader reader = new DataReader();
            string skey = Key();
            AGSchema schema = new AGSchema { SchemaKey = skey, CID = 1001, Name = "file" + skey, CreateTime = DateTime.Now, UpdateTime = DateTime.Now, ScopeCount = 2, RuleCount = 3, Version = 1.5f, Status = "1" };

            Assert.Equal(1, reader.AddAGSchema(schema));
            AGSchema listed = reader.GetAllAGSchema().Single(s => s.SchemaKey == skey);
            Assert.Equal("file" + skey, listed.Name);
            Assert.NotNull(listed.AllRules);
            Assert.Equal("file" + skey, reader.GetName(skey));
            Assert.Equal(1.5f, reader.GetServiceVer(skey));

            byte[] data = { 1, 2, 3, 250, 0, 9 };
            // The file name has three caret-separated parts ending in the schema's name and
            // version, while the download below asks by schema key alone.
            string file = "demo^file" + skey + "^1.5.schema";
            try
            {
                Assert.Equal(1, reader.UpLoadfileData(data, file));
                Assert.Equal(data, reader.DownLoadfileData(skey));
            }
            finally
            {
                // The upload leaves a file in 016's AGSchemaFiles folder under the repository
                // root, so it is removed whether or not the asserts pass.
                File.Delete(Path.Combine(fx.Root, "016_AGTaskWebService", "AGSchemaFiles", file));
            }
        }

        [Fact]
        public void RuleSchemas_AWrongPasswordGetsNothing()
        {
            UserAccount account = UserInfoHelper.GetInstance().Account;
            // The account is a process-wide singleton. The lock serialises this change with any
            // other code locking the same object, and the finally restores the real password even
            // when an assert fails.
            lock (account)
            {
                string password = account.AuthHeader.PassWord;
                account.AuthHeader.PassWord = "wrong";
                try
                {
                    Assert.Null(new DataReader().GetAllAGSchema());
                    // A refused version lookup yields -1 rather than throwing.
                    Assert.Equal(-1f, new DataReader().GetServiceVer("any"));
                }
                finally
                {
                    account.AuthHeader.PassWord = password;
                }
            }
        }

        [Fact]
        public void TaskGroups_AddListPauseDelete()
        {
            DataReader reader = new DataReader();
            string name = Key();
            AGTaskInfo info = new AGTaskInfo { CID = 1001, TaskName = name, TaskType = "0", Status = "0", Detail = new[] { new[] { "acc1", "plan", "unit", "kw", "x", "uk9" } } };
            string taskId = reader.AddTaskInfo(info);
            // The returned task id begins with the customer id 1001 and an underscore.
            Assert.StartsWith("1001_", taskId);
            AGTaskGroup group = new AGTaskGroup { CID = 1001, TaskName = name, TaskIDs = taskId, BeginTime = DateTime.Now, EndTime = DateTime.Now.AddDays(1) };

            // The group points at the new task through TaskIDs, and a positive return is the new
            // group's id.
            int id = reader.AddTaskGroup(group);
            Assert.True(id > 0);
            Assert.Equal(name, reader.GetAGTaskGroupData().Single(g => g.ID == id).TaskName);
            Assert.Equal(name, reader.GetAllTaskInfoData(taskId).TaskName);

            Assert.Equal(1, reader.UpdateTaskGroupPause(id, 1));
            Assert.Equal(1, reader.GetAGTaskGroupData().Single(g => g.ID == id).Pause);

            // Deletion takes both the group id and the task id it refers to.
            Assert.Equal(1, reader.DelTaskGroup(id, taskId));
            Assert.DoesNotContain(reader.GetAGTaskGroupData(), g => g.ID == id);
        }
    }
}

/*
 * Writes one account's plan, unit, two keywords and creative into the local cache through
 * AGAccDBCommand. It reads them back per level, by condition and by count, and through
 * AccTreeData's in-memory maps. Each test first deletes every row of the account so runs start
 * alike, and closes its command in a finally. A plan filed under another account name is shown not
 * to appear under the test account.
 */
using System.Collections.Generic;
using System.Data;
using NorraTor.DataController.AccData;
using NorraTor.Entity;
using NorraTor.Interface;
using Xunit;

namespace NorraTor.DataController.Tests
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel, so these never write the shared cache
    /// at the same time as others in "local db".
    /// </summary>
    [Collection("local db")]
    public class AccountCacheTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so LocalEnv.Init runs before every one.
        /// </summary>
        public AccountCacheTests() { LocalEnv.Init(); }

        /// <summary>
        /// Builds an unpaused plan with a budget of 100 under the given account name, id and
        /// display name.
        /// </summary>
        private static PlanInfo Plan(string acc, string id, string name) =>
            new PlanInfo { MediaID = LocalEnv.BaiduId, AccName = acc, ID = id, Name = name, Pause = "false", Budget = "100", Status = "有效" };

        private static void WriteAccount(AGAccDBCommand cmd)
        {
            // The ids chain the levels. Plan 11 holds unit 21 (PID 11), and keywords 31 and 32 and
            // creative 41 all sit under PID 11 and UID 21.
            cmd.AddPlanToDB(new List<OperateInfo> { Plan(LocalEnv.BaiduAcc, "11", "plan A") });
            cmd.AddUnitToDB(new List<OperateInfo> { new UnitInfo { MediaID = LocalEnv.BaiduId, AccName = LocalEnv.BaiduAcc, PID = "11", ID = "21", Name = "unit A", Pause = "false", MaxPrice = "2.0", Status = "有效" } }, 0);
            // Keyword 31 gets a status no other keyword has, so a status condition can pick it out
            // alone.
            cmd.AddKeywordToDB(new List<OperateInfo>
            {
                new KeyWordInfo { MediaID = LocalEnv.BaiduId, AccName = LocalEnv.BaiduAcc, PID = "11", UID = "21", ID = "31", Name = "flowers", MatchType = "1", Price = "1.50", Pause = "false", Status = "搜索无效", Temp = "0" },
                new KeyWordInfo { MediaID = LocalEnv.BaiduId, AccName = LocalEnv.BaiduAcc, PID = "11", UID = "21", ID = "32", Name = "roses", MatchType = "2", Price = "0.80", Pause = "false", Status = "有效", Temp = "0" },
            }, 0);
            cmd.AddCreativeToDB(new List<OperateInfo> { new CreativeInfo { MediaID = LocalEnv.BaiduId, AccName = LocalEnv.BaiduAcc, PID = "11", UID = "21", ID = "41", Name = "Fresh flowers", Description1 = "today", Pause = "false", Status = "有效", Temp = "0" } }, 0);
        }

        [Fact]
        public void AccountStructureIsWrittenAndQueriedByLevel()
        {
            AGAccDBCommand cmd = new AGAccDBCommand();
            try
            {
                cmd.DeleteAccnameAllRowsData(LocalEnv.BaiduId, LocalEnv.BaiduAcc);
                WriteAccount(cmd);
                // Each level's name comes back in its own column: plan names in des1, unit names
                // in des2, and keyword and creative names in des3.
                Assert.Equal("plan A", cmd.DBToPlanDataByAccount(LocalEnv.BaiduId, LocalEnv.BaiduAcc).Rows[0]["des1"]);
                Assert.Equal("unit A", cmd.DBToUnitByPlan(LocalEnv.BaiduId, LocalEnv.BaiduAcc, "11").Rows[0]["des2"]);
                Assert.Equal(2, cmd.DBToKeywordByUnit(LocalEnv.BaiduId, LocalEnv.BaiduAcc, "11", "21", false).Rows.Count);
                Assert.Equal("Fresh flowers", cmd.DBToCreativeByUnit(LocalEnv.BaiduId, LocalEnv.BaiduAcc, "11", "21").Rows[0]["des3"]);
                // The condition is a SQL fragment. Only keyword 31 has that status, so exactly one
                // row named flowers is expected.
                DataTable invalid = cmd.DBToKeywordDataByCondition(LocalEnv.BaiduId, LocalEnv.BaiduAcc, "status = '搜索无效'");
                Assert.Equal("flowers", Assert.Single(invalid.Rows.Cast()).Field("des3"));
            }
            finally { cmd.CloseDB(); }
        }

        [Fact]
        public void KeywordBidUpdateAndDeleteReachTheCache()
        {
            AGAccDBCommand cmd = new AGAccDBCommand();
            try
            {
                cmd.DeleteAccnameAllRowsData(LocalEnv.BaiduId, LocalEnv.BaiduAcc);
                WriteAccount(cmd);
                // Here the unit and keyword ids are passed as numbers (21 and 31), with the new
                // price 2.25 and a new status.
                cmd.UpdateKeywordPriceStatusToDB(LocalEnv.BaiduId, LocalEnv.BaiduAcc, 21, 31, 2.25, "有效");
                // The src3 column holds the keyword id, so this selects the row just updated.
                DataTable kw = cmd.DBToKeywordDataByCondition(LocalEnv.BaiduId, LocalEnv.BaiduAcc, "src3 = 31");
                Assert.Equal(2.25, System.Convert.ToDouble(kw.Rows[0]["price"]));
                Assert.Equal("有效", kw.Rows[0]["status"]);

                cmd.DeleteKeywordToDB(LocalEnv.BaiduId, LocalEnv.BaiduAcc, "11", "21", "31");
                // An empty condition counts every keyword of the account: two were written and one
                // deleted, leaving 1.
                Assert.Equal(1, cmd.GetKeywordCountByCondition(LocalEnv.BaiduId, LocalEnv.BaiduAcc, ""));
            }
            finally { cmd.CloseDB(); }
        }

        [Fact]
        public void RowsOfAnAccountOutsideTheTreeAreNotWritten()
        {
            AGAccDBCommand cmd = new AGAccDBCommand();
            try
            {
                cmd.DeleteAccnameAllRowsData(LocalEnv.BaiduId, LocalEnv.BaiduAcc);
                // The plan is filed under a different account name, and the test account's plan
                // table stays empty after its delete.
                cmd.AddPlanToDB(new List<OperateInfo> { Plan("someone-else", "99", "foreign") });
                Assert.Equal(0, cmd.DBToPlanDataByAccount(LocalEnv.BaiduId, LocalEnv.BaiduAcc).Rows.Count);
            }
            finally { cmd.CloseDB(); }
        }

        [Fact]
        public void AccountTreeMapsComeFromTheCache()
        {
            AGAccDBCommand cmd = new AGAccDBCommand();
            try
            {
                cmd.DeleteAccnameAllRowsData(LocalEnv.BaiduId, LocalEnv.BaiduAcc);
                WriteAccount(cmd);
            }
            finally { cmd.CloseDB(); }

            // The tree object is registered under media and account before the static loads, and
            // those loads fill the registered object's maps, which the asserts read.
            IAccountTreeData acc = AccDataFactory.GetInstance().CreateAccountTreeData(LocalEnv.BaiduId, false);
            acc.AccName = LocalEnv.BaiduAcc;
            AccTreeData.AddAccTreeToDic(LocalEnv.BaiduId, LocalEnv.BaiduAcc, acc);
            AccTreeData.DBToPlanDataByAccount(LocalEnv.BaiduId, LocalEnv.BaiduAcc);
            AccTreeData.DBToUnitDataByAccount(LocalEnv.BaiduId, LocalEnv.BaiduAcc);

            Assert.Equal("plan A", acc.PlanMap["11"].Name);
            // PlanUnitMap lists unit ids per plan id, while UnitMap is keyed by plan id and unit
            // id joined with an underscore, here 11_21.
            Assert.Equal(new[] { "21" }, acc.PlanUnitMap["11"]);
            Assert.Equal("unit A", acc.UnitMap["11_21"].Name);

            // Clearing the plan cache empties the same PlanMap object that acc holds.
            AccTreeData.ClearPlanCache(LocalEnv.BaiduId, LocalEnv.BaiduAcc);
            Assert.Empty(acc.PlanMap);
            // AccTreeData's database access is closed through the type, since no command instance
            // owns it.
            AccTreeData.CloseDB();
        }
    }

    /// <summary>
    /// Small helpers for the asserts: Cast enumerates a DataRowCollection as DataRow, and Field
    /// reads a column by name as object.
    /// </summary>
    internal static class RowExt
    {
        public static IEnumerable<DataRow> Cast(this DataRowCollection rows) { foreach (DataRow r in rows) yield return r; }
        public static object Field(this DataRow r, string c) { return r[c]; }
    }
}

/*
 * Checks the list of search-invalid keywords that BaseSEMSousuoWuxiao builds from the local
 * account database. Write seeds the Baidu account with two plans, two units and four keywords that
 * differ only in their Status text. Each test then reads the list for account id 101 with a device
 * argument and checks the row count and the plan and unit columns.
 */
using System.Collections.Generic;
using NorraTor.DataController.AccData;
using NorraTor.DataController.SEMTool;
using NorraTor.Entity;
using Xunit;

namespace NorraTor.DataController.Tests
{
    [Collection("local db")]
    public class SearchInvalidTests
    {
        public SearchInvalidTests() { LocalEnv.Init(); }

        /// <summary>
        /// Deletes every row of the account first, so each test starts from the same four keywords.
        /// The database command is closed in finally even if an insert throws.
        /// </summary>
        private static void Write()
        {
            AGAccDBCommand cmd = new AGAccDBCommand();
            try
            {
                cmd.DeleteAccnameAllRowsData(LocalEnv.BaiduId, LocalEnv.BaiduAcc);
                // Plans 11 and 12 are linked to units 21 and 22 through PID; keywords name both
                // their plan (PID) and their unit (UID).
                cmd.AddPlanToDB(new List<OperateInfo>
                {
                    new PlanInfo { MediaID = 1, AccName = LocalEnv.BaiduAcc, ID = "11", Name = "plan A", Pause = "false" },
                    new PlanInfo { MediaID = 1, AccName = LocalEnv.BaiduAcc, ID = "12", Name = "plan B", Pause = "false" },
                });
                cmd.AddUnitToDB(new List<OperateInfo>
                {
                    new UnitInfo { MediaID = 1, AccName = LocalEnv.BaiduAcc, PID = "11", ID = "21", Name = "unit A", Pause = "false" },
                    new UnitInfo { MediaID = 1, AccName = LocalEnv.BaiduAcc, PID = "12", ID = "22", Name = "unit B", Pause = "false" },
                }, 0);
                // Keywords 31 and 32 sit under plan 11, and 33 and 34 under plan 12; the Status
                // strings are the only thing that varies between them.
                cmd.AddKeywordToDB(new List<OperateInfo>
                {
                    new KeyWordInfo { MediaID = 1, AccName = LocalEnv.BaiduAcc, PID = "11", UID = "21", ID = "31", Name = "pc invalid", Pause = "false", Status = "计算机搜索无效", Temp = "0" },
                    new KeyWordInfo { MediaID = 1, AccName = LocalEnv.BaiduAcc, PID = "11", UID = "21", ID = "32", Name = "mobile invalid", Pause = "false", Status = "移动搜索无效", Temp = "0" },
                    new KeyWordInfo { MediaID = 1, AccName = LocalEnv.BaiduAcc, PID = "12", UID = "22", ID = "33", Name = "invalid B", Pause = "false", Status = "搜索无效", Temp = "0" },
                    new KeyWordInfo { MediaID = 1, AccName = LocalEnv.BaiduAcc, PID = "12", UID = "22", ID = "34", Name = "fine", Pause = "false", Status = "有效", Temp = "0" },
                }, 0);
            }
            finally { cmd.CloseDB(); }
        }

        [Fact]
        public void SearchInvalidKeywordsAreListedWithTheirPlanAndUnit()
        {
            Write();
            // With argument "0" the two rows are 31 and 33. Their des1 and des2 carry the plan and
            // unit names reached through PID and UID.
            var data = new BaseSEMSousuoWuxiao().GetSEMSousuoWuxiaoData(
                new List<SelectedInfo> { new SelectedInfo { Accid = 101, AccName = LocalEnv.BaiduAcc } }, "0");
            Assert.Equal(2, data.Rows.Count); // pc target: not the mobile-only keyword, not the valid one
            DataRowAssert(data.Select("src3 = 33")[0], "plan B", "unit B");
        }

        [Fact]
        public void SearchInvalidListKeepsOnlyTheChosenPlans()
        {
            Write();
            // Trace: the plan filter keeps only plan 11, which leaves keywords 31 and 32. A count
            // of two therefore means argument "2" keeps both the pc-invalid and the mobile-invalid
            // status.
            var data = new BaseSEMSousuoWuxiao().GetSEMSousuoWuxiaoData(
                new List<SelectedInfo> { new SelectedInfo { Accid = 101, AccName = LocalEnv.BaiduAcc, PlanIdList = new List<long> { 11 } } }, "2");
            Assert.Equal(2, data.Rows.Count);
            // src1 holds the plan id, so no row may come from plan 12.
            Assert.Empty(data.Select("src1 = 12"));
        }

        /// <summary>
        /// des1 is expected to hold the plan name and des2 the unit name of a listed keyword.
        /// </summary>
        private static void DataRowAssert(System.Data.DataRow row, string plan, string unit)
        {
            Assert.Equal(plan, row["des1"]);
            Assert.Equal(unit, row["des2"]);
        }
    }
}

/*
 * Writes one batch run into a temporary data folder in three steps, source rows, then result rows,
 * then the history entry, and reads it back through a second OperateHistory. ReadHistoryData lists
 * runs for a grain type and account, and ReadData loads one run by its timestamp, with each saved
 * result showing on its source row. The data path and user id are set on the shared UserInfoHelper
 * before the file name is built and anything is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.RENTETIX.Operate;
using Xunit;

namespace NorraTor.RENTETIX.Tests
{
    public class HistoryTests
    {
        [Fact]
        public void RunIsListedAndItsRowsReadBackWithResults()
        {
            // A unique folder per run, so no history from elsewhere is listed.
            string dataPath = Path.Combine(Path.GetTempPath(), "rentetix-history-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dataPath, "BatchData"));
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dataPath;
            UserInfoHelper.GetInstance().Account.AuthHeader.UserID = "u1";
            // The 450 ms do not survive: the run is named and listed to the second, so the listed
            // time is 10:20:30.
            DateTime now = new DateTime(2026, 12, 13, 10, 20, 30, 450);
            string fileName = NorraTor.Common.Function.GetBatchFileName(now.ToString("yyyyMMddHHmmss"));

            PlanInfo row1 = new PlanInfo { AccName = "GAcc", Name = "计划一", Budget = "10", LineNum = 1 };
            // The trailing newline in this name must come back unchanged, as the final check of
            // the second read shows.
            PlanInfo row2 = new PlanInfo { AccName = "GAcc", Name = "计划二\n", LineNum = 2 };
            OperateHistory history = new OperateHistory();
            using (StreamWriter writer = new StreamWriter(Path.Combine(dataPath, "BatchData", fileName), true, Encoding.UTF8))
            {
                history.SaveSourceData(now, "GAcc", "计划", false, false, "add", new List<OperateInfo> { row1, row2 }, false, writer);
                // Only row 1 gets a result; row 2 is saved without one.
                PlanInfo done = new PlanInfo { AccName = "GAcc", Name = "计划一", Budget = "10", LineNum = 1, OperateResult = "成功" };
                history.SaveResultData(writer, new List<OperateInfo> { done }, "计划");
            }
            history.WriterHistory(now, 2, "GAcc", "计划", "add", fileName, 2, 1, false, false, false);

            OperateHistory reader = new OperateHistory();
            reader.ReadHistoryData("计划", false, 2, "GAcc", false);
            BatchData listed = Assert.Single(reader.BatchCollection);
            Assert.Equal(new DateTime(2026, 12, 13, 10, 20, 30), listed.DateTime);
            // The success count comes back as the string "1".
            Assert.Equal("1", listed.SucceedCount);
            Assert.Equal(fileName, listed.FileName);

            reader.ReadData(now.ToString("yyyyMMddHHmmss"));
            BatchData run = Assert.Single(reader.BatchCollection);
            Assert.Equal("计划", run.GrainType);
            Assert.Equal(2, run.OperInfoList.Count);
            Assert.Equal("成功", run.OperInfoList[0].OperateResult);
            Assert.Equal("计划二\n", ((PlanInfo)run.OperInfoList[1]).Name);

            // Same grain type but a different account: the filter leaves nothing.
            reader.ReadHistoryData("计划", false, 2, "OtherAcc", false);
            Assert.Empty(reader.BatchCollection);
            Directory.Delete(dataPath, true);
        }
    }
}

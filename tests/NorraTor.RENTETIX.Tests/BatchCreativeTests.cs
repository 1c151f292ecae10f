/*
 * Runs batch add, update and delete of creatives for account baidu-user and reads the results back
 * through a separate CLService. Each test instance uses its own plan name, so the plan and unit
 * the first add creates belong to that test alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Entity;
using NorraTor.RENTETIX.Operate;
using SEAPICommons.common;
using Xunit;

namespace NorraTor.RENTETIX.Tests
{
    /// <summary>Batch add (creating the missing plan and unit), update and delete of creatives (Baidu).</summary>
    [Collection("AdApi")]
    public class BatchCreativeTests
    {
        /// <summary>
        /// Six hex characters of a new GUID make the plan name unique per instance, and xUnit
        /// builds one instance for each test.
        /// </summary>
        private readonly string plan = "创意计划" + Guid.NewGuid().ToString("N").Substring(0, 6);
        public BatchCreativeTests(AdApiFixture fx) { fx.SignIn(); }

        private SECreative[] Held()
        {
            // Looks up the creatives under the test's plan and unit 创意单元; a null answer becomes an
            // empty array, so the check after deletion can assert Empty.
            return new CLService(AGAPICache.GetAPIPro(1, "baidu-user").Authheader).GetCreativeByAdgroupName(plan, "创意单元") ?? new SECreative[0];
        }

        private CreativeInfo Row(int line, string title, string desc)
        {
            // LineNum places the row in the batch; each row reports back through its OperateResult
            // and OperateMsg.
            return new CreativeInfo { MediaID = 1, AccName = "baidu-user", PlanName = plan, UnitName = "创意单元", Name = title, Description1 = desc, DestinationUrl = "http://www.example.com/", DisplayUrl = "www.example.com", LineNum = line };
        }

        [Fact]
        public void CreativesAreAddedWithTheirPlanAndUnitThenUpdatedAndDeleted()
        {
            CreativeInfo a = Row(0, "鲜花{速递}", "当天送达");
            CreativeInfo noTitle = Row(1, "", "当天送达");
            int newPlans, newUnits;
            // The row with an empty title is ignored with a message while the other goes in, and
            // the missing plan and unit are each created once.
            new CreativeOperate().AddCreative(new List<OperateInfo> { a, noTitle }, true, out newPlans, out newUnits);
            Assert.Equal("成功", a.OperateResult);
            Assert.Equal("忽略", noTitle.OperateResult);
            Assert.Equal("标题不能为空，", noTitle.OperateMsg);
            Assert.Equal(1, newPlans);
            Assert.Equal(1, newUnits);
            Assert.Equal("当天送达", Held().Single().Description1);

            // the creative is found by title and description 1; the rest of the row is sent
            CreativeInfo up = Row(0, "鲜花{速递}", "当天送达");
            up.Description2 = "满百包邮";
            up.Pause = "暂停";
            new CreativeOperate().UpdateCreative(new List<OperateInfo> { up });
            Assert.Equal("成功", up.OperateResult);
            Assert.Equal("满百包邮", Held().Single().Description2);
            Assert.True(Held().Single().Pause);

            CreativeInfo del = Row(0, "鲜花{速递}", "当天送达");
            new CreativeOperate().DeleteCreative(new List<OperateInfo> { del });
            Assert.Equal("成功", del.OperateResult);
            Assert.Empty(Held());
        }

        [Fact]
        public void UpdateWithDescription2LeftEmptyKeepsTheOldOne()
        {
            CreativeInfo a = Row(0, "鲜花{速递}", "当天送达");
            a.Description2 = "满百包邮";
            int newPlans, newUnits;
            new CreativeOperate().AddCreative(new List<OperateInfo> { a }, true, out newPlans, out newUnits);
            Assert.Equal("成功", a.OperateResult);

            CreativeInfo up = Row(0, "鲜花{速递}", "当天送达");
            up.Pause = "暂停";
            new CreativeOperate().UpdateCreative(new List<OperateInfo> { up });
            Assert.Equal("成功", up.OperateResult);
            Assert.True(Held().Single().Pause);
            // Description2 was left unset in the update, and the value added earlier is still
            // held.
            Assert.Equal("满百包邮", Held().Single().Description2);
            // a state that is neither "暂停" nor "启用" leaves the pause as it is
            up.Pause = "无";
            new CreativeOperate().UpdateCreative(new List<OperateInfo> { up });
            Assert.Equal("成功", up.OperateResult);
            Assert.True(Held().Single().Pause);
        }
    }
}

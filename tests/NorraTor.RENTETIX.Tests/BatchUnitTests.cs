/*
 * Runs batch add, update and delete of units for account baidu-user and checks each row's result
 * against the units the engine holds afterwards. A six-character tag, new for each test instance,
 * makes every plan name unique, so each test creates its own plans. The tests cover a plan created
 * on demand and counted in newPlans, the same unit name under two plans, a max price that is not a
 * number, and a missing plan that may not be created.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using NorraTor.RENTETIX.Operate;
using SEAPICommons.common;
using Xunit;

namespace NorraTor.RENTETIX.Tests
{
    /// <summary>Batch add (creating the missing plan), update and delete of units (Baidu).</summary>
    [Collection("AdApi")]
    public class BatchUnitTests
    {
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        public BatchUnitTests(AdApiFixture fx) { fx.SignIn(); }

        private static CLService Console() { return new CLService(AGAPICache.GetAPIPro(1, "baidu-user").Authheader); }

        [Fact]
        public void UnitsAreAddedWithTheirPlanUpdatedAndDeleted()
        {
            string plan = "单元计划" + tag;
            // Two rows under one new plan: the plan is created once, so newPlans comes out as 1.
            UnitInfo a = new UnitInfo { MediaID = 1, AccName = "baidu-user", PlanName = plan, Name = "单元A", MaxPrice = "1.5", LineNum = 0 };
            UnitInfo b = new UnitInfo { MediaID = 1, AccName = "baidu-user", PlanName = plan, Name = "单元B", MaxPrice = "2", LineNum = 1 };
            int newPlans;
            new UnitOperate().AddUnit(new List<OperateInfo> { a, b }, true, out newPlans);
            Assert.Equal("成功", a.OperateResult);
            Assert.Equal("成功", b.OperateResult);
            Assert.Equal(1, newPlans);
            SEUnit unit = Console().GetUnitByUnitName(plan, "单元A");
            Assert.Equal(1.5, unit.MaxPrice, 2);

            // The update finds the unit by plan and name and changes both its max price, from 1.5
            // to 3, and its pause.
            UnitInfo up = new UnitInfo { MediaID = 1, AccName = "baidu-user", PlanName = plan, Name = "单元A", MaxPrice = "3", Pause = "暂停", LineNum = 0 };
            new UnitOperate().UpdateUnit(new List<OperateInfo> { up });
            Assert.Equal("成功", up.OperateResult);
            unit = Console().GetUnitByUnitName(plan, "单元A");
            Assert.Equal(3, unit.MaxPrice, 2);
            Assert.True(unit.Pause);
            // a state that is neither "暂停" nor "启用" leaves the pause as it is
            UnitInfo again = new UnitInfo { MediaID = 1, AccName = "baidu-user", PlanName = plan, Name = "单元A", Pause = "无", LineNum = 0 };
            new UnitOperate().UpdateUnit(new List<OperateInfo> { again });
            Assert.Equal("成功", again.OperateResult);
            Assert.True(Console().GetUnitByUnitName(plan, "单元A").Pause);

            // Deletion matches on plan and unit name; LineNum 0 only places the row in its own
            // batch.
            UnitInfo del = new UnitInfo { MediaID = 1, AccName = "baidu-user", PlanName = plan, Name = "单元B", LineNum = 0 };
            new UnitOperate().DeleteUnit(new List<OperateInfo> { del });
            Assert.Equal("成功", del.OperateResult);
            Assert.Null(Console().GetUnitByUnitName(plan, "单元B"));
        }

        [Fact]
        public void UnitsOfOneNameUnderTwoPlansGetTheirOwnIds()
        {
            string plan1 = "同名计划一" + tag, plan2 = "同名计划二" + tag;
            UnitInfo a = new UnitInfo { MediaID = 1, AccName = "baidu-user", PlanName = plan1, Name = "单元A", MaxPrice = "1.5", LineNum = 0 };
            UnitInfo b = new UnitInfo { MediaID = 1, AccName = "baidu-user", PlanName = plan2, Name = "单元A", MaxPrice = "1.5", LineNum = 1 };
            int newPlans;
            new UnitOperate().AddUnit(new List<OperateInfo> { a, b }, true, out newPlans);
            Assert.Equal("成功", a.OperateResult);
            Assert.Equal("成功", b.OperateResult);
            // Each row's ID must be the id of the unit under its own plan, so ids are not taken
            // from the unit name alone.
            Assert.Equal(Console().GetUnitByUnitName(plan1, "单元A").UnitId.ToString(), a.ID);
            Assert.Equal(Console().GetUnitByUnitName(plan2, "单元A").UnitId.ToString(), b.ID);
        }

        [Fact]
        public void RowWithAMaxPriceThatIsNoNumberIsRefusedAndTheOthersAreAdded()
        {
            string plan = "出价计划" + tag;
            UnitInfo a = new UnitInfo { MediaID = 1, AccName = "baidu-user", PlanName = plan, Name = "单元A", MaxPrice = "1.5", LineNum = 0 };
            // 一元 is not a number, so this row is ignored while row A under the same plan still
            // goes in.
            UnitInfo b = new UnitInfo { MediaID = 1, AccName = "baidu-user", PlanName = plan, Name = "单元B", MaxPrice = "一元", LineNum = 1 };
            int newPlans;
            new UnitOperate().AddUnit(new List<OperateInfo> { a, b }, true, out newPlans);
            Assert.Equal("成功", a.OperateResult);
            Assert.Equal("忽略", b.OperateResult);
            Assert.Equal("最高出价仅支持设置为数字，", b.OperateMsg);
            Assert.NotNull(Console().GetUnitByUnitName(plan, "单元A"));
        }

        [Fact]
        public void UnitOfAMissingPlanIsRefusedWhenPlansAreNotToBeAdded()
        {
            UnitInfo a = new UnitInfo { MediaID = 1, AccName = "baidu-user", PlanName = "无此计划" + tag, Name = "单元A", MaxPrice = "1.5", LineNum = 0 };
            int newPlans;
            // With false the missing plan is not created: the row is ignored and newPlans stays 0.
            new UnitOperate().AddUnit(new List<OperateInfo> { a }, false, out newPlans);
            Assert.Equal("忽略", a.OperateResult);
            Assert.Equal("推广计划不存在", a.OperateMsg);
            Assert.Equal(0, newPlans);
        }
    }
}

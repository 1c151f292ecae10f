/*
 * Drives PlanOperate's batch add, update and delete against the ad API server of the "AdApi"
 * collection, then reads each plan back through a fresh CLService to check what the engine holds.
 * Each row is a PlanInfo whose OperateResult and OperateMsg are filled in place, so the assertions
 * read the row objects rather than the returned OperateInfo. A six-character tag per class
 * instance keeps plan names unique between runs, and the collection fixture signs in when each
 * test's instance is built.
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
    /// <summary>Batch add, update and delete of plans (Baidu), each row getting its result text.</summary>
    [Collection("AdApi")]
    public class BatchPlanTests
    {
        /// <summary>
        /// First six hex digits of a new GUID, appended to every plan name so plans left by earlier
        /// runs never match.
        /// </summary>
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        public BatchPlanTests(AdApiFixture fx) { fx.SignIn(); }

        /// <summary>
        /// Looks a plan up by exact name under media 1's cached session, giving null when the
        /// engine returns nothing.
        /// </summary>
        private static SEPlan Fetch(string name)
        {
            return new CLService(AGAPICache.GetAPIPro(1, "baidu-user").Authheader).GetPlanByName(new[] { name })?.FirstOrDefault();
        }

        [Fact]
        public void PlansAreAddedUpdatedAndDeleted()
        {
            PlanInfo a = new PlanInfo { MediaID = 1, AccName = "baidu-user", Name = "计划A" + tag, Budget = "100", RegionTarget = "北京", Device = -1, LineNum = 0 };
            // Budget "abc" is not a number, so this row is ignored before sending, while row a in
            // the same list still goes through.
            PlanInfo b = new PlanInfo { MediaID = 1, AccName = "baidu-user", Name = "计划B" + tag, Budget = "abc", Device = -1, LineNum = 1 };
            OperateInfo added = new PlanOperate().AddPlan(new List<OperateInfo> { a, b });
            Assert.Equal("成功", a.OperateResult);
            Assert.Equal("忽略", b.OperateResult);
            Assert.Equal("设置每日预算时必须输入正确的数字，", b.OperateMsg);
            SEPlan plan = Fetch("计划A" + tag);
            Assert.Equal(100, plan.Budget, 2);
            // The ignored row never reached the engine, so no plan of that name exists.
            Assert.Null(Fetch("计划B" + tag));

            PlanInfo up = new PlanInfo { MediaID = 1, AccName = "baidu-user", Name = "计划A" + tag, Budget = "250", Pause = "暂停", Device = -1, LineNum = 0 };
            // No plan has this name, so the engine's error text comes back on this row alone while
            // the other row succeeds.
            PlanInfo missing = new PlanInfo { MediaID = 1, AccName = "baidu-user", Name = "无此计划" + tag, Budget = "10", Device = -1, LineNum = 1 };
            OperateInfo updated = new PlanOperate().UpdatePlan(new List<OperateInfo> { up, missing });
            Assert.Equal("成功", up.OperateResult);
            Assert.Equal("错误", missing.OperateResult);
            Assert.Equal("百度返回错误信息:计划ID不存在 ", missing.OperateMsg);
            plan = Fetch("计划A" + tag);
            Assert.Equal(250, plan.Budget, 2);
            Assert.True(plan.Pause);

            // Deleting needs only the account and the name; no budget or device is set.
            PlanInfo del = new PlanInfo { MediaID = 1, AccName = "baidu-user", Name = "计划A" + tag, LineNum = 0 };
            new PlanOperate().DeletePlan(new List<OperateInfo> { del });
            Assert.Equal("成功", del.OperateResult);
            Assert.Null(Fetch("计划A" + tag));
        }

        [Fact]
        public void PlansOfSeveralEnginesAreSentPerEngineAndAccount()
        {
            // Media 3 and 10 under different accounts share one list, and each row must reach its
            // own engine's session to be found there afterwards.
            PlanInfo sogou = new PlanInfo { MediaID = 3, AccName = "sogou-user", Name = "搜狗计划" + tag, Budget = "80", Device = -1, LineNum = 0 };
            PlanInfo qihoo = new PlanInfo { MediaID = 10, AccName = "qihoo-user", Name = "360计划" + tag, Budget = "90", Device = -1, LineNum = 1 };
            new PlanOperate().AddPlan(new List<OperateInfo> { sogou, qihoo });
            Assert.Equal("成功", sogou.OperateResult);
            Assert.Equal("成功", qihoo.OperateResult);
            Assert.Equal(80, new CLService(AGAPICache.GetAPIPro(3, "sogou-user").Authheader).GetPlanByName(new[] { "搜狗计划" + tag }).Single().Budget, 2);
            Assert.Equal(90, new CLService(AGAPICache.GetAPIPro(10, "qihoo-user").Authheader).GetPlanByName(new[] { "360计划" + tag }).Single().Budget, 2);
        }
    }
}

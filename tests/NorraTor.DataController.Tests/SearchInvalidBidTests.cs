/*
 * Runs the search-invalid bid raiser end to end against the ad API server that AdApiEnv sets up.
 * The test creates a plan, unit and keyword through CLService, forces the keyword's stored status
 * to 44, then runs SEMOperations.TaskSousuoWuxiao on an AGSEMTool that names them. The assertions
 * check both the tool's own counters and the keyword price read back from the API.
 */
using System.Linq;
using NorraTor.DataController.SEMTool;
using NorraTor.RENTETIX;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baidu;
using Xunit;

namespace NorraTor.DataController.Tests
{
    /// <summary>The "search invalid" bid raiser against the ad-API stand-in's Baidu account.</summary>
    [Collection("local db")]
    public class SearchInvalidBidTests
    {
        public SearchInvalidBidTests() { AdApiEnv.Init(); }

        [Fact]
        public void BidIsRaisedStepByStepUntilTheMaxBid()
        {
            // A six-character suffix from a fresh GUID keeps the plan and unit names unique, so
            // repeated runs against the same account do not collide.
            string sfx = System.Guid.NewGuid().ToString("N").Substring(0, 6);
            CLService console = new CLService(AGAPICache.GetAPIPro(1, AdApiEnv.BaiduUser).Authheader);
            long plan = console.AddPlan(new[] { new SEPlan { PlanName = "inv-plan" + sfx, PlanNameSpecified = true } }).Ivalue;
            long unit = ((SEUnit[])console.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "inv-unit" + sfx, UnitNameSpecified = true, MaxPrice = 2, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            console.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "鲜花速递", Price = 1, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true } });
            // the engine has judged the keyword "search invalid" (Baidu status 44) and keeps it so
            AdApiEnv.Server.Find("baidu", AdApiEnv.BaiduUser).Table("keyword").Single(k => (long)k["adgroupId"] == unit)["status"] = 44;

            // These are static settings shared by every SEMOperations, so they are set explicitly
            // before the task runs.
            SEMOperations.IsMultiAccount = true;
            SEMOperations.pauseTask_Price = SEMOperations.stopTask_Price = false;
            AGSEMTool tool = new AGSEMTool { AccountName = AdApiEnv.BaiduUser, Plan = "inv-plan" + sfx, Unit = "inv-unit" + sfx, KeyWord = "鲜花速递" };
            new SEMOperations { BidStep = 0.02, MaxBid = 1.05 }.TaskSousuoWuxiao(tool, null);

            // 1.00 -> 1.02 -> 1.04 -> 1.06, then the max check stops it
            Assert.Equal("完成", tool.Status);
            // RunNo counts three raises, and the price stays at 1.06, above MaxBid. The max check
            // stops further raises after 1.06 is written; it does not roll that price back.
            Assert.Equal(3, tool.RunNo);
            Assert.Equal(1.0, tool.Oldbid, 3);
            Assert.Equal(1.06, tool.Curbid, 3);
            Assert.Contains("已到达最高出价", tool.Msg);
            Assert.Equal(1.06, AGAPICache.GetAPIPro(1, AdApiEnv.BaiduUser).GetKeywordByName("inv-plan" + sfx, "inv-unit" + sfx, "鲜花速递").Price, 3);
        }
    }
}

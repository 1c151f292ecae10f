/*
 * For Sogou, Qihoo and Shenma, a plan, a unit and two keywords are added through one CLService,
 * then the unit is read back by plan name and by id through new CLService instances, so the values
 * come from the server rather than from the adding instance. Each field sent is paired with its
 * Specified flag set to true. The last test checks that a unit with nothing in it lists its
 * keywords and creatives as empty collections.
 */
using System.Linq;
using AdApiServer.Tests;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Xunit;

namespace SEAPICommons.Tests
{
    /// <summary>Units added through CLService are read back by a fresh CLService (no cache) by plan name and by id, per engine, from stubs/AdApiServer.</summary>
    [Collection("AdApi")]
    public class UnitReadTests
    {
        private static void AddThenReadUnits(SEAuthHeader header, string plan)
        {
            CLService cls = new CLService(header);
            // The added plan comes back in OperResult.Obj as an SEPlan array whose first entry
            // carries the new id.
            long planId = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = plan, PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } }).Obj)[0].PlanId;
            OperResult ur = cls.AddUnit(new[] { new SEUnit { PlanId = planId, UnitName = plan + "-u", UnitNameSpecified = true, MaxPrice = 1.2f, MaxPriceSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, ur.Code);
            // Same for the unit: its id is taken from the returned array.
            long unitId = ((SEUnit[])ur.Obj)[0].UnitId;
            // Two keywords, each the plan name plus a word so they differ per engine, with exact
            // matching and a full http URL.
            OperResult kr = cls.AddKeyword(new[] { "鲜花", "速递" }.Select(w => new SEKeyword { UnitId = unitId, Keyword = plan + w, KeywordNameSpecified = true, Price = 1.5f, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true, PcDestinationUrl = "http://f.example.com", PcDestinationUrlSpecified = true }).ToArray());
            Assert.Equal(AGSTATUS.SUCCESS, kr.Code);

            CLService read = new CLService(header);
            // Single fails unless the plan holds exactly one unit.
            SEUnit byPlan = read.GetUnitByPlanName(plan).Single();
            Assert.Equal(unitId, byPlan.UnitId);
            Assert.Equal(plan + "-u", byPlan.UnitName);
            SEUnit byId = new CLService(header).GetUnitById(new[] { unitId }).Single();
            Assert.Equal(planId, byId.PlanId);
            Assert.Equal(plan + "-u", byId.UnitName);
            // Compared to two decimal places, since the price is a float.
            Assert.Equal(1.2f, byId.MaxPrice, 2);
        }

        [Fact]
        public void SogouUnitsReadByPlanNameAndId()
        {
            SEAuthHeader h = AdApiFixture.Header(3, "sogou-user", "sogou-pass", "sogou-token");
            // Only the Sogou header gets a ClientID.
            h.ClientID = "1.0.0";
            AddThenReadUnits(h, "sg-read");
        }

        [Fact]
        public void QihooUnitsReadByPlanNameAndId()
        {
            AddThenReadUnits(new SEAuthHeader { Se = 10, User = "qihoo-user", Password = "qihoo-pass" }, "360-read");
        }

        [Fact]
        public void ShenmaUnitsReadByPlanNameAndId()
        {
            AddThenReadUnits(new SEAuthHeader { Se = 15, User = "shenma-user", Password = "shenma-pass", Token = "shenma-token" }, "sm-read");
        }

        [Fact]
        public void NewUnitListsNoKeywordsOrCreatives()
        {
            CLService cls = new CLService(new SEAuthHeader { Se = 15, User = "shenma-user", Password = "shenma-pass", Token = "shenma-token" });
            long planId = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "sm-empty", PlanNameSpecified = true } }).Obj)[0].PlanId;
            Assert.Equal(AGSTATUS.SUCCESS, cls.AddUnit(new[] { new SEUnit { PlanId = planId, UnitName = "sm-empty-u", UnitNameSpecified = true, MaxPrice = 1f, MaxPriceSpecified = true } }).Code);
            // Empty collections, not null, for a unit with no keywords or creatives.
            Assert.Empty(cls.GetKeywordByUnitName("sm-empty", "sm-empty-u"));
            Assert.Empty(cls.GetCreativeByAdgroupName("sm-empty", "sm-empty-u"));
        }
    }
}

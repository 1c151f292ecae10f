/*
 * Tests network-ad plans, groups and ads. Each object is created through its own service class. It
 * is then read, renamed or repriced through CLService or the creating service, and sometimes
 * deleted. Every call is signed with the same account header. Ids flow from each add into the next
 * call: the plan's Ivalue feeds the group, and the group returned in Obj feeds the ad. Outcomes
 * come back as OperResult, checked by Code or by an empty FailureCollection.
 */
using System.Linq;
using SEAPICommons.API.baidunms;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Xunit;

namespace AdApiServer.Tests
{
    /// <summary>Baidu network ads: plans and groups added over the NMS SOAP services (021's
    /// proxies) and read or updated through CLService over the NMS JSON services.</summary>
    [Collection("AdApi")]
    public class BaiduNmsTests
    {
        /// <summary>
        /// The shared fixture of the "AdApi" collection; taking it ties these tests to that
        /// collection's setup.
        /// </summary>
        private readonly AdApiFixture fx;
        public BaiduNmsTests(AdApiFixture fx) { this.fx = fx; }

        /// <summary>
        /// Builds a new header on each call, always for the same account used by the other ad API
        /// test classes.
        /// </summary>
        private static SEAuthHeader Header() { return AdApiFixture.Header(1, "baidu-user", "baidu-pass", "baidu-token"); }

        [Fact]
        public void PlanAndGroupAddGetUpdate()
        {
            OperResult plan = new BaiduNmsPlanService(Header()).AddPlan(new[] { new SEPlan { PlanName = "nms-plan", Budget = 300 } });
            Assert.Equal(AGSTATUS.SUCESS, plan.Code);
            // Ivalue carries the id of the new plan.
            long planId = plan.Ivalue;
            CLService cls = new CLService(Header());
            SEPlan got = cls.GetNmsAllPlan().Single(p => p.PlanId == planId);
            Assert.Equal("nms-plan", got.PlanName);
            Assert.Equal(300, got.Budget);
            // Looking the plan up by name gives the same id the add returned.
            Assert.Equal(planId, cls.GetNmsPlanIdByName("nms-plan"));

            BaiduNmsUnitService units = new BaiduNmsUnitService(Header());
            OperResult unit = units.AddUnit(new[] { new SEUnit { PlanId = planId, UnitName = "nms-group", MaxPrice = 2 } });
            Assert.Equal(AGSTATUS.SUCESS, unit.Code);
            // Obj holds the added units with their assigned ids, and Single also checks that
            // exactly one came back.
            long unitId = ((SEUnit[])unit.Obj).Single().UnitId;
            // The update sends the whole unit, with a new name and price, under the same UnitId
            // and PlanId.
            Assert.Equal(AGSTATUS.SUCESS, units.UpdateUnit(new[] { new SEUnit { UnitId = unitId, PlanId = planId, UnitName = "nms-group-2", MaxPrice = 3 } }).Code);
            SEUnit u = cls.GetNmsUnitByPlan(planId).Single();
            Assert.Equal("nms-group-2", u.UnitName);
            Assert.Equal(3, u.MaxPrice);
        }

        [Fact]
        public void AdAddGetUpdateDelete()
        {
            long planId = new BaiduNmsPlanService(Header()).AddPlan(new[] { new SEPlan { PlanName = "nms-ads" } }).Ivalue;
            long unitId = ((SEUnit[])new BaiduNmsUnitService(Header()).AddUnit(new[] { new SEUnit { PlanId = planId, UnitName = "nms-ad-group", MaxPrice = 1 } }).Obj).Single().UnitId;
            BaiduNmsCreativeService ads = new BaiduNmsCreativeService(Header());
            OperResult add = ads.AddCreative(new[] { new SECreative { AdgroupId = unitId, Title = "网盟鲜花", Description1 = "同城", Description2 = "配送", PcDisplayUrl = "n.example.com", PcDestinationUrl = "http://n.example.com", MobileDisplayUrl = "", MobileDestinationUrl = "" } });
            Assert.Equal(AGSTATUS.SUCESS, add.Code);

            CLService cls = new CLService(Header());
            SECreative got = cls.GetNmsCreativeByAdgroupId(unitId).Single();
            Assert.Equal("网盟鲜花", got.Title);
            // The Specified flags mark which fields the update carries. Success is judged by an
            // empty FailureCollection, not by Code.
            OperResult upd = cls.UpdateNmsCreative(new[] { new SECreative { CreativeId = got.CreativeId, AdgroupId = unitId, Title = "网盟玫瑰", TitleSpecified = true, Description1 = "同城", Des1Specified = true } });
            Assert.Empty(upd.FailureCollection);
            // A new CLService reads the stored title, so nothing cached in cls is being checked.
            Assert.Equal("网盟玫瑰", new CLService(Header()).GetNmsCreativeByAdgroupId(unitId).Single().Title);

            Assert.Equal(AGSTATUS.SUCESS, ads.DeleteCreative(new[] { got }).Code);
            // After the delete the read may return null, so null is replaced by an empty array
            // before the check.
            Assert.Empty(new CLService(Header()).GetNmsCreativeByAdgroupId(unitId) ?? new SECreative[0]);
        }

        [Fact]
        public void AdIdByTitleAfterAdd()
        {
            long planId = new BaiduNmsPlanService(Header()).AddPlan(new[] { new SEPlan { PlanName = "nms-ad-title" } }).Ivalue;
            long unitId = ((SEUnit[])new BaiduNmsUnitService(Header()).AddUnit(new[] { new SEUnit { PlanId = planId, UnitName = "nms-title-group", MaxPrice = 1 } }).Obj).Single().UnitId;
            BaiduNmsCreativeService ads = new BaiduNmsCreativeService(Header());
            OperResult add = ads.AddCreative(new[] { new SECreative { AdgroupId = unitId, Title = "网盟百合", Description1 = "同城", Description2 = "配送", PcDisplayUrl = "n.example.com", PcDestinationUrl = "http://n.example.com", MobileDisplayUrl = "", MobileDestinationUrl = "" } });
            // The add returns the created ad in Obj, carrying its new id.
            long id = ((SECreative[])add.Obj).Single().CreativeId;
            Assert.True(id > 0);
            Assert.Equal(id, ads.GetCreativeIdByTitle(unitId, "网盟百合"));
        }

        [Fact]
        public void GroupOfUnknownPlanFails()
        {
            // Plan id 424242 was never added, so the add fails with at least one failure entry.
            OperResult r = new BaiduNmsUnitService(Header()).AddUnit(new[] { new SEUnit { PlanId = 424242, UnitName = "x", MaxPrice = 1 } });
            Assert.Equal(AGSTATUS.FAIL, r.Code);
            Assert.NotEmpty(r.FailureCollection);
        }
    }
}

/*
 * Checks Shenma (Se 15) creative handling through CLService. It covers add, read, update with
 * pause, and delete of one creative, a creative aimed at a unit that does not exist, and a batch
 * mixing a valid and an invalid creative. Each test that needs a real AdgroupId first creates its
 * own plan and unit. Reads use a new CLService each time, so what is checked comes from the server
 * rather than from the instance that wrote it.
 */
using System.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Xunit;

namespace AdApiServer.Tests
{
    /// <summary>Shenma (Se 15) creatives, which go through the template-creative API ("普通创意").</summary>
    [Collection("AdApi")]
    public class ShenmaCreativeTests
    {
        private readonly AdApiFixture fx;
        public ShenmaCreativeTests(AdApiFixture fx) { this.fx = fx; }

        private static SEAuthHeader Header() { return new SEAuthHeader { Se = 15, User = "shenma-user", Password = "shenma-pass", Token = "shenma-token" }; }

        [Fact]
        public void CreativeAddGetUpdateDelete()
        {
            CLService cls = new CLService(Header());
            long plan = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "sm-ads", PlanNameSpecified = true } }).Obj)[0].PlanId;
            long unit = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "sm-ad-u", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            // The creative goes in with mobile display and destination URLs plus their Specified
            // flags. The created id is taken from the SECreative[] returned in Obj.
            OperResult add = cls.AddCreative(new[] { new SECreative { AdgroupId = unit, Title = "鲜花速递", TitleSpecified = true, Description1 = "同城两小时送达", Des1Specified = true,
                MobileDisplayUrl = "m.example.com", MobileDisplayUrlSpecified = true, MobileDestinationUrl = "http://m.example.com", MobileDestinationUrlSpecified = true } });
            long id = ((SECreative[])add.Obj).Single().CreativeId;
            SECreative got = new CLService(Header()).GetCreativeByCreativeId(new[] { id }).Single();
            Assert.Equal("鲜花速递", got.Title);
            Assert.Equal(unit, got.AdgroupId);

            // The update resends every field, with only Description1 changed and Pause set, and
            // its result is not asserted. The following read is what proves both the new text and
            // the paused state.
            cls.UpdateCreative(new[] { new SECreative { CreativeId = id, AdgroupId = unit, Title = "鲜花速递", TitleSpecified = true, Description1 = "全城配送", Des1Specified = true,
                MobileDisplayUrl = "m.example.com", MobileDisplayUrlSpecified = true, MobileDestinationUrl = "http://m.example.com", MobileDestinationUrlSpecified = true, Pause = true } });
            got = new CLService(Header()).GetCreativeByCreativeId(new[] { id }).Single();
            Assert.Equal("全城配送", got.Description1);
            Assert.True(got.Pause);

            // Delete passes both CreativeId and AdgroupId. Afterwards the lookup may return null
            // or an empty array, and either counts as gone.
            cls.DeleteCreative(new[] { new SECreative { CreativeId = id, AdgroupId = unit } });
            Assert.Empty(new CLService(Header()).GetCreativeByCreativeId(new[] { id }) ?? new SECreative[0]);
        }

        [Fact]
        public void CreativeOfUnknownUnitIsNotAdded()
        {
            // 987654 is an id that no unit in this test created. The add must yield no creatives
            // and at least one failure entry; a null Obj is accepted as empty.
            OperResult add = new CLService(Header()).AddCreative(new[] { new SECreative { AdgroupId = 987654, Title = "t", TitleSpecified = true } });
            Assert.Empty(((SECreative[])add.Obj) ?? new SECreative[0]);
            Assert.NotEmpty(add.FailureCollection);
        }

        [Fact]
        public void PartlyRejectedAddIsPartial()
        {
            CLService cls = new CLService(Header());
            long plan = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "sm-ads-part", PlanNameSpecified = true } }).Obj)[0].PlanId;
            long unit = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "sm-ad-part-u", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            OperResult add = cls.AddCreative(new[] {
                new SECreative { AdgroupId = unit, Title = "鲜花礼盒", TitleSpecified = true, Description1 = "同城送达", Des1Specified = true,
                    MobileDisplayUrl = "m.example.com", MobileDisplayUrlSpecified = true, MobileDestinationUrl = "http://m.example.com", MobileDestinationUrlSpecified = true },
                new SECreative { AdgroupId = 987654, Title = "t", TitleSpecified = true } });
            // One valid and one invalid creative go in one call, so the result is PARTIAL_FAIL and
            // Obj holds only the creative that was created.
            Assert.Equal(AGSTATUS.PARTIAL_FAIL, add.Code);
            Assert.Single((SECreative[])add.Obj);
        }
    }
}

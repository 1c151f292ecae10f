using System;
using System.Collections;
using System.IO;
using System.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Xunit;

namespace AdApiServer.Tests
{
    /// <summary>Google AdWords (Se 2) through CLService and the AdWords library stand-in: plan,
    /// unit, keyword and creative add → get → update → delete, report download, wrong token.
    /// Each get goes through a new CLService, so that it asks the server, not the caches.</summary>
    [Collection("AdApi")]
    public class GoogleTests
    {
        private readonly AdApiFixture fx;
        public GoogleTests(AdApiFixture fx) { this.fx = fx; }

        private static SEAuthHeader Header(string developerToken = "google-devtoken")
        {
            SEAuthHeader h = AdApiFixture.Header(2, "google-user", "google-pass", "refresh-token");
            h.DeveloperToken = developerToken;
            return h;
        }

        private static CLService Fresh() { return new CLService(Header()); }

        /// <summary>The first object of a result's Obj (an array or a list).</summary>
        private static T First<T>(OperResult r) { return ((IEnumerable)r.Obj).Cast<T>().First(); }

        private static long AddPlan(CLService cls, string name)
        {
            OperResult r = cls.AddPlan(new[] { new SEPlan { PlanName = name, Budget = 12.5 } });
            Assert.Equal(AGSTATUS.SUCESS, r.Code);
            return First<SEPlan>(r).PlanId;
        }

        private static long AddUnit(CLService cls, long planId, string name)
        {
            OperResult r = cls.AddUnit(new[] { new SEUnit { PlanId = planId, UnitName = name, MaxPrice = 1.5 } });
            Assert.Equal(AGSTATUS.SUCESS, r.Code);
            return First<SEUnit>(r).UnitId;
        }

        [Fact]
        public void PlanAddGetUpdateDelete()
        {
            CLService cls = new CLService(Header());
            long id = AddPlan(cls, "g-plan");
            SEPlan p = Fresh().GetPlanById(new[] { id }).Single();
            Assert.Equal("g-plan", p.PlanName);
            Assert.False(p.Pause);
            Assert.Equal(AGSTATUS.SUCESS, cls.UpdatePlan(new[] { new SEPlan { PlanId = id, PlanName = "g-plan", Pause = true } }).Code);
            Assert.True(Fresh().GetPlanById(new[] { id }).Single().Pause);
            Assert.Equal(AGSTATUS.SUCESS, cls.DeletePlan(new[] { new SEPlan { PlanId = id, PlanName = "g-plan" } }).Code);
            Assert.Empty(Fresh().GetPlanById(new[] { id }));
        }

        [Fact]
        public void UnitAddGetUpdateDelete()
        {
            CLService cls = new CLService(Header());
            long plan = AddPlan(cls, "g-plan-unit");
            long unit = AddUnit(cls, plan, "g-unit");
            Assert.Equal(unit, Fresh().GetUnitByPlanName("g-plan-unit").Single().UnitId);
            Assert.Equal(AGSTATUS.SUCESS, cls.UpdateUnit(new[] { new SEUnit { UnitId = unit, PlanId = plan, UnitName = "g-unit-2", MaxPrice = 2.25, PlanName = "g-plan-unit" } }).Code);
            Assert.Equal("g-unit-2", Fresh().GetUnitByPlanName("g-plan-unit").Single().UnitName);
            Assert.Equal(AGSTATUS.SUCESS, cls.DeleteUnit(new[] { new SEUnit { UnitId = unit, PlanId = plan, UnitName = "g-unit-2", PlanName = "g-plan-unit" } }).Code);
            Assert.Empty(Fresh().GetUnitByPlanName("g-plan-unit"));
        }

        [Fact]
        public void KeywordAddGetUpdateDelete()
        {
            CLService cls = new CLService(Header());
            long plan = AddPlan(cls, "g-plan-kw");
            long unit = AddUnit(cls, plan, "g-unit-kw");
            OperResult add = cls.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "flowers", MatchType = "EXACT", Price = 0.8, PcDestinationUrl = "http://f.example.com" } });
            Assert.Equal(AGSTATUS.SUCESS, add.Code);
            long kw = First<SEKeyword>(add).KeywordId;
            SEKeyword got = Fresh().GetKeywordByUnitName("g-plan-kw", "g-unit-kw").Single();
            Assert.Equal(kw, got.KeywordId);
            Assert.Equal(0.8, got.Price);
            OperResult upd = cls.UpdateKeyword(new[] { new SEKeyword { KeywordId = kw, UnitId = unit, Keyword = "flowers", MatchType = "EXACT", Price = 1.2, PcDestinationUrl = "http://f.example.com", PlanName = "g-plan-kw", UnitName = "g-unit-kw" } });
            Assert.Empty(upd.FailureCollection);
            Assert.Equal(1.2, Fresh().GetKeywordByUnitName("g-plan-kw", "g-unit-kw").Single().Price);
            OperResult del = cls.DeleteKeyword(new[] { new SEKeyword { KeywordId = kw, UnitId = unit, Keyword = "flowers", MatchType = "EXACT", PlanName = "g-plan-kw", UnitName = "g-unit-kw" } });
            Assert.Empty(del.FailureCollection);
            Assert.Empty(Fresh().GetKeywordByUnitName("g-plan-kw", "g-unit-kw") ?? new SEKeyword[0]);
        }

        [Fact]
        public void CreativeAddGetUpdateDelete()
        {
            CLService cls = new CLService(Header());
            long plan = AddPlan(cls, "g-plan-ad");
            long unit = AddUnit(cls, plan, "g-unit-ad");
            SECreative c = new SECreative { AdgroupId = unit, Title = "Red roses", Description1 = "Same day", Description2 = "Delivery", PcDestinationUrl = "http://r.example.com", PcDisplayUrl = "r.example.com", PlanName = "g-plan-ad", AdgroupName = "g-unit-ad" };
            OperResult add = cls.AddCreative(new[] { c });
            Assert.Empty(add.FailureCollection);
            long id = First<SECreative>(add).CreativeId;
            SECreative got = Fresh().GetCreativeByAdgroupName("g-plan-ad", "g-unit-ad").Single();
            Assert.Equal(id, got.CreativeId);
            Assert.Equal("Red roses", got.Title);
            SECreative paused = new SECreative { CreativeId = id, AdgroupId = unit, Title = c.Title, Description1 = c.Description1, Description2 = c.Description2, PcDestinationUrl = c.PcDestinationUrl, PcDisplayUrl = c.PcDisplayUrl, Pause = true, PauseStatus = (int)WhetherType.TYPE_YES, PlanName = "g-plan-ad", AdgroupName = "g-unit-ad" };
            Assert.Empty(cls.UpdateCreative(new[] { paused }).FailureCollection);
            Assert.True(Fresh().GetCreativeByAdgroupName("g-plan-ad", "g-unit-ad").Single(x => x.Title == "Red roses").Pause);
            long current = Fresh().GetCreativeByAdgroupName("g-plan-ad", "g-unit-ad").Single(x => x.Title == "Red roses").CreativeId;
            Assert.Empty(cls.DeleteCreative(new[] { new SECreative { CreativeId = current, AdgroupId = unit, Title = "Red roses", PlanName = "g-plan-ad", AdgroupName = "g-unit-ad" } }).FailureCollection);
            // a deleted ad is DISABLED: still listed (the service asks for DISABLED too), no longer paused
            Assert.False(Fresh().GetCreativeByAdgroupName("g-plan-ad", "g-unit-ad").Single(x => x.CreativeId == current).Pause);
        }

        [Fact]
        public void CampaignReportIsBuiltFromThePlansHeld()
        {
            CLService cls = new CLService(Header());
            long plan = AddPlan(cls, "g-plan-report");
            string dir = Path.Combine(Path.GetTempPath(), "g-report-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "campaign");
            OperResult r = cls.GetAllStatusReportFile(new[] { file, null, null, null, null, null }, DateTime.Today.AddDays(-1), DateTime.Today);
            Assert.Equal(AGSTATUS.SUCESS, r.Code);
            // the services join folder and file with a backslash
            string txt = File.ReadAllText(Path.Combine(dir, "campaign.txt").Replace(Path.DirectorySeparatorChar + "campaign.txt", "\\campaign.txt"));
            Assert.Contains(plan + ",g-plan-report,0,0,0,ENABLED", txt);
        }

        [Fact]
        public void FailedFetchGivesNullAndLeavesItUnfetched()
        {
            SEAPICommons.API.google.GoogleUnitService units = new SEAPICommons.API.google.GoogleUnitService(Header("wrong-token"));
            Assert.Null(units.GetUnitByPlan(1));
            Assert.Empty(units.PlanMap);
            SEAPICommons.API.google.GoogleKeywordService keywords = new SEAPICommons.API.google.GoogleKeywordService(Header("wrong-token"));
            Assert.Null(keywords.GetKeywordByUnit(1));
            Assert.Empty(keywords.UnitMap);
            SEAPICommons.API.google.GoogleCreativeService ads = new SEAPICommons.API.google.GoogleCreativeService(Header("wrong-token"));
            Assert.Null(ads.GetCreativeByAdgroupId(1));
            Assert.Empty(ads.UnitMap);
        }

        [Fact]
        public void WrongDeveloperTokenFails()
        {
            OperResult r = new SEAPICommons.API.google.GoogleAccountService(Header("wrong-token")).Valitate();
            Assert.Equal(AGSTATUS.FAIL, r.Code);
            Assert.Equal("QuotaCheckError.INVALID_TOKEN_HEADER", r.FailureCollection[0].FailureCode);
        }
    }
}

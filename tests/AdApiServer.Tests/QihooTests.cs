/*
 * Exercises the 360 path of CLService (Se 10) against the test ad API server held by the shared
 * AdApiFixture. It covers login and token reuse, account budget, plan and unit
 * create-read-update-delete, keyword preview, the whole-account zip download and a rejected token.
 * Each test builds its own CLService from a fresh header. The server state, including the per-user
 * login counter, lives in the shared fixture, so checks compare against a reading taken at the
 * start or against ids created in the same test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Xunit;

namespace AdApiServer.Tests
{
    /// <summary>360 (Se 10) through CLService: client login, then the dianjing REST API.</summary>
    [Collection("AdApi")]
    public class QihooTests
    {
        private readonly AdApiFixture fx;
        public QihooTests(AdApiFixture fx) { this.fx = fx; }

        private static SEAuthHeader Header() { return new SEAuthHeader { Se = 10, User = "qihoo-user", Password = "qihoo-pass" }; }

        /// <summary>
        /// Counts the logins the server has recorded for qihoo-user. TryGetValue leaves n at 0 when
        /// the user has not logged in yet, so the first reading is 0 rather than an exception.
        /// </summary>
        private int Logins() { int n; fx.Server.Logins.TryGetValue("qihoo-user", out n); return n; }

        [Fact]
        public void LoginOnceThenReuseToken()
        {
            // The header object itself is checked below. The first call is expected to store the
            // obtained token in h.DeveloperToken, and the second call must reuse it. So the count
            // rises by exactly one (for example 3 before, 4 after), however many earlier tests
            // logged in.
            SEAuthHeader h = Header();
            int before = Logins();
            CLService cls = new CLService(h);
            Assert.Equal("qihoo-user", cls.GetAccountInfo().Username);
            Assert.False(string.IsNullOrEmpty(h.DeveloperToken));
            cls.GetAccountInfo();
            Assert.Equal(before + 1, Logins());
        }

        [Fact]
        public void AccountBudgetUpdate()
        {
            CLService cls = new CLService(Header());
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdateAccountInfo(new SEAccountInfo { Budget = 500, BudgetSpecified = true }).Code);
            // The third argument is xUnit's decimal precision, so the budget read back is compared
            // rounded to two places.
            Assert.Equal(500, cls.GetAccountInfo().Budget, 2);
        }

        [Fact]
        public void PlanAddGetUpdateDelete()
        {
            CLService cls = new CLService(Header());
            // AddPlan returns the created plans in Obj as SEPlan[] with the server-assigned PlanId
            // filled in, and every later call in this test relies on that id.
            OperResult add = cls.AddPlan(new[] { new SEPlan { PlanName = "360-plan", PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, add.Code);
            long id = ((SEPlan[])add.Obj)[0].PlanId;
            Assert.Equal("360-plan", cls.GetPlanById(new[] { id }).Single().PlanName);
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdatePlan(new[] { new SEPlan { PlanId = id, PlanName = "360-plan-2", PlanNameSpecified = true } }).Code);
            Assert.Equal("360-plan-2", cls.GetPlanById(new[] { id }).Single().PlanName);
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeletePlan(new[] { new SEPlan { PlanId = id } }).Code);
            // GetAllPlan may return null when no plan is left, hence the empty-array fallback
            // before checking that the deleted id is gone.
            Assert.DoesNotContain(cls.GetAllPlan() ?? new SEPlan[0], p => p.PlanId == id);
        }

        [Fact]
        public void PlanIdByNameAfterDeleteAndReAdd()
        {
            CLService cls = new CLService(Header());
            // The same name is added, deleted and added again. The second add must get a new id,
            // and GetPlanIdByName must resolve to that live plan rather than the deleted one.
            SEPlan[] first = (SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "360-again", PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } }).Obj;
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeletePlan(new[] { new SEPlan { PlanId = first[0].PlanId } }).Code);
            long again = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "360-again", PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } }).Obj)[0].PlanId;
            Assert.NotEqual(first[0].PlanId, again);
            Assert.Equal(again, cls.GetPlanIdByName("360-again"));
        }

        [Fact]
        public void UnitAddWithNegativeWords()
        {
            CLService cls = new CLService(Header());
            long plan = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "360-negative", PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } }).Obj)[0].PlanId;
            // The unit name carries embedded quotes and the negative words are non-ASCII, so the
            // read-back checks that both survive the round trip unchanged. ExactNegativeWords is
            // set without a Specified flag and is still expected back.
            OperResult unit = cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "g \"sale\"", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true, NegativeWords = new[] { "二手" }, NegativeWordsSpecified = true, ExactNegativeWords = new[] { "免费" } } });
            Assert.Equal(AGSTATUS.SUCCESS, unit.Code);
            SEUnit read = cls.GetUnitById(new[] { ((SEUnit[])unit.Obj)[0].UnitId }).Single();
            Assert.Equal("g \"sale\"", read.UnitName);
            Assert.Equal(new[] { "二手" }, read.NegativeWords);
            Assert.Equal(new[] { "免费" }, read.ExactNegativeWords);
        }

        [Fact]
        public void PreviewShowsTheAdsOfMatchingKeywords()
        {
            CLService cls = new CLService(Header());
            long plan = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "360-preview", PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } }).Obj)[0].PlanId;
            OperResult unit = cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "g1", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, unit.Code);
            long group = ((SEUnit[])unit.Obj)[0].UnitId;
            Assert.Equal(AGSTATUS.SUCCESS, cls.AddKeyword(new[] { new SEKeyword { UnitId = group, Keyword = "鲜花", Price = 2, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true, PcDestinationUrl = "http://f.example.com" } }).Code);
            Assert.Equal(AGSTATUS.SUCCESS, cls.AddCreative(new[] { new SECreative { AdgroupId = group, Title = "鲜花速递", Description1 = "当天送达", PcDisplayUrl = "f.example.com", PcDestinationUrl = "http://f.example.com" } }).Code);
            // The query contains the exact keyword added above. The preview result, keyed by
            // query, must include the creative's title inside a title element.
            Dictionary<string, SEPreviewResult> r = cls.GetPreviewResult(new[] { "买鲜花" }, 1, "0");
            Assert.Contains("<title>鲜花速递</title>", r["买鲜花"].ResultText);
        }

        [Fact]
        public void WholeAccountDownload()
        {
            CLService cls = new CLService(Header());
            cls.AddPlan(new[] { new SEPlan { PlanName = "360-bulk", PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } });
            string[] urls = null;
            // The URLs come back through the ref parameter. The first one is downloaded as a zip
            // whose campaign.csv must list the plan added just before.
            Assert.Equal(AGSTATUS.SUCCESS, cls.GetAllStatusReportFile(ref urls, DateTime.Today, DateTime.Today).Code);
            using (ZipArchive zip = new ZipArchive(new MemoryStream(new WebClient().DownloadData(urls[0]))))
            using (StreamReader r = new StreamReader(zip.GetEntry("campaign.csv").Open(), Encoding.UTF8))
                Assert.Contains("360-bulk", r.ReadToEnd());
        }

        [Fact]
        public void WrongAccessTokenFails()
        {
            SEAuthHeader h = Header();
            // A preset but invalid DeveloperToken is sent as it is, so the call is expected to
            // fail with the server's message in the first failure entry.
            h.DeveloperToken = "not-a-token";
            OperResult r = new CLService(h).AddPlan(new[] { new SEPlan { PlanName = "x", PlanNameSpecified = true } });
            Assert.Equal(AGSTATUS.FAIL, r.Code);
            Assert.Contains("不合法", r.FailureCollection[0].FailureMessage);
        }
    }
}

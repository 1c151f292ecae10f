/*
 * Runs Shenma (Se 15) through CLService, ShenmaKeywordService and the SmGlobalSetting token store.
 * It covers account read and budget update, plan create-read-update-delete, unit and keyword round
 * trips, the OAuth token cache and a bad token. The OAuth test reads the shared fixture's per-user
 * login counter to confirm that the SmGlobalSetting instance fetches the access token once and
 * hands back the kept one afterwards.
 */
using System.Linq;
using SEAPICommons.API.shenma;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Xunit;

namespace AdApiServer.Tests
{
    /// <summary>Shenma (Se 15) through CLService and its OAuth token store.</summary>
    [Collection("AdApi")]
    public class ShenmaTests
    {
        private readonly AdApiFixture fx;
        public ShenmaTests(AdApiFixture fx) { this.fx = fx; }

        // Shenma's services send the stored token as it is
        private static SEAuthHeader Header(string token = "shenma-token") { return new SEAuthHeader { Se = 15, User = "shenma-user", Password = "shenma-pass", Token = token }; }

        [Fact]
        public void AccountInfoReadAndUpdate()
        {
            CLService cls = new CLService(Header());
            SEAccountInfo info = cls.GetAccountInfo();
            // A positive Userid shows the account was actually resolved. The same info object is
            // then sent back with a new budget, and the reread is compared to two decimal places.
            Assert.True(info.Userid > 0);
            info.Budget = 250; info.BudgetSpecified = true;
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdateAccountInfo(info).Code);
            Assert.Equal(250, cls.GetAccountInfo().Budget, 2);
        }

        [Fact]
        public void PlanAddGetUpdateDelete()
        {
            CLService cls = new CLService(Header());
            OperResult add = cls.AddPlan(new[] { new SEPlan { PlanName = "sm-plan", PlanNameSpecified = true, Budget = 50, BudgetSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, add.Code);
            long id = ((SEPlan[])add.Obj)[0].PlanId;
            Assert.Equal("sm-plan", cls.GetPlanById(new[] { id }).Single().PlanName);
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdatePlan(new[] { new SEPlan { PlanId = id, PlanName = "sm-plan-2", PlanNameSpecified = true } }).Code);
            Assert.Equal("sm-plan-2", cls.GetPlanById(new[] { id }).Single().PlanName);
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeletePlan(new[] { new SEPlan { PlanId = id } }).Code);
            // GetAllPlan may return null once nothing remains, so an empty array stands in before
            // checking the deleted id is absent.
            Assert.DoesNotContain(cls.GetAllPlan() ?? new SEPlan[0], p => p.PlanId == id);
        }

        [Fact]
        public void UnitKeywordAddGetUpdateDelete()
        {
            CLService cls = new CLService(Header());
            long plan = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "sm-units", PlanNameSpecified = true } }).Obj)[0].PlanId;
            OperResult ur = cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "sm-u", UnitNameSpecified = true, MaxPrice = 1.2f, MaxPriceSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, ur.Code);
            long unit = ((SEUnit[])ur.Obj)[0].UnitId;
            Assert.Equal("sm-u", cls.GetUnitById(new[] { unit }).Single().UnitName);
            OperResult kr = cls.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "神马鲜花", Price = 1.5f, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, kr.Code);
            long kw = ((SEKeyword[])kr.Obj)[0].KeywordId;
            // Only the price changes. The new price is read through ShenmaKeywordService directly
            // by unit id, and Single relies on the unit holding just this one keyword.
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdateKeyword(new[] { new SEKeyword { KeywordId = kw, UnitId = unit, Price = 2.5f, PriceSpecified = true } }).Code);
            Assert.Equal(2.5f, new ShenmaKeywordService(Header()).GetKeywordByUnitIds(new[] { unit }).Single().Price, 2);
            // Keyword delete needs both the keyword and unit ids, and the unit is removed only
            // after its keyword.
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeleteKeyword(new[] { new SEKeyword { KeywordId = kw, UnitId = unit } }).Code);
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeleteUnit(new[] { new SEUnit { UnitId = unit, PlanId = plan } }).Code);
        }

        [Fact]
        public void OAuthTokenIsFetchedOnceAndKept()
        {
            // The counter is read with TryGetValue, which gives 0 if the user has no logins yet.
            // After the fetch the indexer is used, since the entry must then exist.
            int before; fx.Server.Logins.TryGetValue("shenma-user", out before);
            string token = SmGlobalSetting.GetInstance().GetAccessInfo(Header()).access_token;
            Assert.False(string.IsNullOrEmpty(token));
            // The second GetAccessInfo must return the same token without another login, so the
            // counter rises by exactly one.
            Assert.Equal(token, SmGlobalSetting.GetInstance().GetAccessInfo(Header()).access_token);
            Assert.Equal(before + 1, fx.Server.Logins["shenma-user"]);
        }

        [Fact]
        public void WrongTokenFails()
        {
            OperResult r = new CLService(Header("bad")).AddPlan(new[] { new SEPlan { PlanName = "x", PlanNameSpecified = true } });
            // Only non-success is required here, so FAIL and PARTIAL_FAIL both pass.
            Assert.NotEqual(AGSTATUS.SUCCESS, r.Code);
        }
    }
}

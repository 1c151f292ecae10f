/*
 * Checks bid, status and pause operations of the account's AGAPI session on keywords written by a
 * second client, a CLService on the same auth header. The constructor signs in and creates a plan,
 * and a unit with max price 2, under names with a fresh six-character suffix. Each test then adds
 * its words to that unit and reads or changes them through a session. The tests cover the unit's
 * price applying to a keyword with none, sessions built by hand, keywords deleted after the
 * session read them, and bid changes by tab.
 */
using System.Collections.Generic;
using System.Linq;
using NorraTor.Common;
using NorraTor.Entity;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baidu;
using SEAPICommons.common.Entity.baiduV4;
using Xunit;

namespace NorraTor.RENTETIX.Tests
{
    /// <summary>Keyword bid, status and pause, and tabs with the bid change by tabs (Baidu).</summary>
    [Collection("AdApi")]
    public class KeywordBidTests
    {
        private readonly AGAPI api;
        private readonly long unitId;

        public KeywordBidTests(AdApiFixture fx)
        {
            fx.SignIn();
            api = AGAPICache.GetAPIPro(1, "baidu-user");
            string suffix = System.Guid.NewGuid().ToString("N").Substring(0, 6);
            // the plan, unit and keywords are made by another client of the account (the engine's web
            // console), not through this session
            console = new CLService(api.Authheader);
            // AddPlan's Ivalue is the new plan's id, and AddUnit's Obj is the array of created
            // units, the first of which holds the id the keywords are added under.
            long plan = console.AddPlan(new[] { new SEPlan { PlanName = "bid-plan" + suffix, PlanNameSpecified = true } }).Ivalue;
            unitId = ((SEUnit[])console.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "bid-unit" + suffix, UnitNameSpecified = true, MaxPrice = 2, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            // The session looks keywords up by names, so the plan and unit names are kept
            // alongside the unit id.
            Unit = "bid-unit" + suffix;
            Plan = "bid-plan" + suffix;
        }

        private readonly string Unit, Plan;
        private readonly CLService console;

        private void AddWord(string word, float price, int[] tabs = null)
        {
            // Each word is added with exact match and its price marked as set, so a price of 0 is
            // still sent.
            console.AddKeyword(new[] { new SEKeyword { UnitId = unitId, Keyword = word, Price = price, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true, Tabs = tabs } });
        }

        [Fact]
        public void BidIsReadSetAndPausedAndStatusTold()
        {
            AddWord("鲜花", 1.5f);
            AddWord("绿植", 0);
            double price;
            string status;
            Assert.True(api.GetKeywordBid(Plan, Unit, "鲜花", out price, out status));
            Assert.Equal(1.5, price, 2);
            Assert.Equal("有效", status);
            // a keyword without its own price bids the unit's
            Assert.True(api.GetKeywordBid(Plan, Unit, "绿植", out price));
            Assert.Equal(2, price, 2);

            Assert.True(api.SetKeywordBid(Plan, Unit, "鲜花", 3.2));
            Assert.Equal(3.2, api.GetKeywordByName(Plan, Unit, "鲜花").Price, 2);
            Assert.True(api.SetKeywordPause(Plan, Unit, "鲜花", true));
            Assert.True(api.GetKeywordByName(Plan, Unit, "鲜花").Pause);
            Assert.True(api.GetKeywordStatus(Plan, Unit, "鲜花", out status));
            // After the pause the status reads 暂停推广 instead of 有效, and a word that is not in the
            // unit gives false.
            Assert.Equal("暂停推广", status);
            Assert.False(api.GetKeywordStatus(Plan, Unit, "无此词", out status));
        }

        [Fact]
        public void BidIsSetAndPausedThroughANewlyBuiltSession()
        {
            AddWord("花篮", 1);
            // A session built by hand, as AGAPICache builds it, before anything has read through it.
            AGAPI fresh = new AGAPI();
            fresh.SetAuthHead(UserInfoHelper.GetInstance().Account.CurUserAccountInfo.First(a => a.Accname == "baidu-user"));
            // Each session built here takes its auth header from the account info and has to find
            // the keyword by plan, unit and name on its own before changing it.
            Assert.True(fresh.SetKeywordBid(Plan, Unit, "花篮", 2.4));
            fresh = new AGAPI();
            fresh.SetAuthHead(UserInfoHelper.GetInstance().Account.CurUserAccountInfo.First(a => a.Accname == "baidu-user"));
            Assert.True(fresh.SetKeywordPause(Plan, Unit, "花篮", true));
            // Both changes, the bid of 2.4 and the pause, must show when the last session reads
            // the keyword back.
            SEKeyword kw = fresh.GetKeywordByName(Plan, Unit, "花篮");
            Assert.Equal(2.4, kw.Price, 2);
            Assert.True(kw.Pause);
        }

        [Fact]
        public void ABidOrPauseTheEngineRefusesIsNoSuccess()
        {
            AddWord("康乃馨", 1);
            double price;
            Assert.True(api.GetKeywordBid(Plan, Unit, "康乃馨", out price));
            // the web console removes the keyword after this session has read it
            console.DeleteKeywordV2(new[] { new SEKeyword { KeywordId = api.GetKeywordByName(Plan, Unit, "康乃馨").KeywordId } });
            // Both calls must report false once the keyword the session read is gone.
            Assert.False(api.SetKeywordBid(Plan, Unit, "康乃馨", 2.5));
            Assert.False(api.SetKeywordPause(Plan, Unit, "康乃馨", true));
        }

        [Fact]
        public void TabsAreListedAndBidsChangedByTab()
        {
            AddWord("玫瑰", 1, new[] { 701 });
            AddWord("百合", 1, new[] { 702 });
            // Tabs 701 and 702, given to the two words, must both appear in the account's tab
            // list.
            SETabs[] tabs = api.GetAccountTabs(11);
            Assert.Contains(tabs, t => t.TabId == 701);
            Assert.Contains(tabs, t => t.TabId == 702);

            // Only tab 701 is targeted, with new value 4; the call returns a task whose id comes
            // from the first TBidTaskResult.
            OperResult r = api.UpdateKeywordPriceByTabs(api.AccLevelUserId, true, "5", 4, new List<int> { 701 });
            Assert.Equal(AGSTATUS.SUCCESS, r.Code);
            long task = long.Parse(((TBidTaskResult[])r.Obj)[0].taskId);
            // The task's first detail page, of up to 100 entries, holds exactly one entry, and its
            // new value is 4.
            AsyncTabsBidResult detail = ((AsyncTabsBidResult[])api.getTaskDetailList(task, 1, 100).Obj)[0];
            Assert.Equal("4", detail.taskdetaillist.Single().newValue);
            Assert.Equal(4, api.GetKeywordByName(Plan, Unit, "玫瑰").Price, 2);
            // 百合 carries only tab 702, so its price stays at 1.
            Assert.Equal(1, api.GetKeywordByName(Plan, Unit, "百合").Price, 2);
        }
    }
}

/*
 * Runs batch add, update and delete of keywords for account baidu-user and checks each row's
 * result and message and the keyword the engine then holds, read through a new CLService each
 * time. Rows name their plan and unit by text, and a plan name unique to each test instance keeps
 * the plan a test creates to that test. The tracking-URL test calls the static URL builder
 * directly, with the user settings it reads set beforehand.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using NorraTor.RENTETIX.Operate;
using SEAPICommons.common;
using Xunit;

namespace NorraTor.RENTETIX.Tests
{
    /// <summary>Batch add (creating missing plans and units), update and delete of keywords (Baidu).</summary>
    [Collection("AdApi")]
    public class BatchKeywordTests
    {
        private readonly string plan = "词计划" + Guid.NewGuid().ToString("N").Substring(0, 6);
        public BatchKeywordTests(AdApiFixture fx) { fx.SignIn(); }

        private static CLService Console() { return new CLService(AGAPICache.GetAPIPro(1, "baidu-user").Authheader); }

        private KeyWordInfo Row(int line, string unit, string word, string price, string match, string url, string realUrl = null)
        {
            return new KeyWordInfo { MediaID = 1, AccName = "baidu-user", PlanName = plan, UnitName = unit, Name = word, Price = price, MatchType = match, URL = url, RealURL = realUrl, LineNum = line };
        }

        [Fact]
        public void KeywordsAreAddedWithTheirPlanAndUnitsThenUpdatedAndDeleted()
        {
            // Row a sends URL and RealURL separately; the engine is later found holding URL as the
            // destination.
            KeyWordInfo a = Row(0, "单元1", "鲜花", "1.5", "精确", "http://www.example.com/?kw=鲜花&ag=1", "http://www.example.com/");
            KeyWordInfo b = Row(1, "单元2", "绿植", "2", "短语", "http://www.example.com/green");
            // Price abc is not a number, so this row alone is ignored while a and b go in along
            // with their two units.
            KeyWordInfo bad = Row(2, "单元2", "花篮", "abc", "精确", "http://www.example.com/");
            new KeywordOperate().AddKeyword(new List<OperateInfo> { a, b, bad }, true, true);
            Assert.Equal("成功", a.OperateResult);
            // with tracking on, the row tells the URL that went out
            Assert.Equal("http://www.example.com/?kw=鲜花&ag=1", a.OperateMsg);
            Assert.Equal("成功", b.OperateResult);
            Assert.Equal("忽略", bad.OperateResult);
            Assert.Equal("出价输入不正确", bad.OperateMsg);
            SEKeyword kw = Console().GetKeywordByName(plan, "单元1", "鲜花");
            Assert.Equal(1.5, kw.Price, 2);
            Assert.Equal("http://www.example.com/?kw=鲜花&ag=1", kw.PcDestinationUrl);
            Assert.NotNull(Console().GetKeywordByName(plan, "单元2", "绿植"));

            // The update leaves URL empty and gives only RealURL, which becomes the keyword's
            // destination; the price moves from 1.5 to 3.
            KeyWordInfo up = Row(0, "单元1", "鲜花", "3", "精确", null, "http://www.example.com/new");
            int newPlans, newUnits;
            new KeywordOperate().UpdateKeyword(new List<OperateInfo> { up }, false, false, out newPlans, out newUnits);
            Assert.Equal("成功", up.OperateResult);
            kw = Console().GetKeywordByName(plan, "单元1", "鲜花");
            Assert.Equal(3, kw.Price, 2);
            Assert.Equal("http://www.example.com/new", kw.PcDestinationUrl);
            // a state that is neither "暂停" nor "启用" leaves a paused keyword paused
            Assert.True(AGAPICache.GetAPIPro(1, "baidu-user").SetKeywordPause(plan, "单元1", "鲜花", true));
            KeyWordInfo again = Row(0, "单元1", "鲜花", "3", "精确", null);
            again.Pause = "无";
            new KeywordOperate().UpdateKeyword(new List<OperateInfo> { again }, false, false, out newPlans, out newUnits);
            Assert.Equal("成功", again.OperateResult);
            Assert.True(Console().GetKeywordByName(plan, "单元1", "鲜花").Pause);

            // Deletion needs only plan, unit and word; price, match type and URL stay empty.
            KeyWordInfo del = Row(0, "单元2", "绿植", null, null, null);
            new KeywordOperate().DeleteKeyword(new List<OperateInfo> { del });
            Assert.Equal("成功", del.OperateResult);
            Assert.Null(Console().GetKeywordByName(plan, "单元2", "绿植"));
        }

        [Fact]
        public void TrackingUrlCarriesTheAccountsSignAndTheLandingParameters()
        {
            NorraTor.Common.UserInfoHelper user = NorraTor.Common.UserInfoHelper.GetInstance();
            // Click mode 1 and the sign for media 1 are set on the shared user settings before the
            // URL is built.
            user.Custom.CustomerSetting.UseClickMode = 1;
            user.Custom.UserConfig.GeneralSignList = new Dictionary<int, string> { { 1, "?hmsr=baidu" } };
            FennoRix.Entity.Keyword kw = new FennoRix.Entity.Keyword { Accid = 11, Url = "http://www.example.com/?k=1" };
            string url = BaseOperate.GetTrackingURL(false, 1, kw, true, false, null, null, null, null, null, true);
            // The sign's leading ? becomes & because the URL already has a query, and the landing
            // parameters follow with their placeholders left unfilled.
            Assert.Equal("http://www.example.com/?k=1&hmsr=baidu&src=Baidu&medium=PPC&Network={mediatype}&kw={keywordid}&ad={creative}&site={placement}", url);
            // GA alone: the utm parameters, without the sign
            url = BaseOperate.GetTrackingURL(false, 1, kw, false, true, "baidu", "cpc", null, null, "春季", false);
            // The campaign name 春季 appears percent-encoded as UTF-8 with lowercase hex.
            Assert.Equal("http://www.example.com/?k=1&utm_source=baidu&utm_medium=cpc&utm_campaign=%e6%98%a5%e5%ad%a3", url);
        }

        [Fact]
        public void KeywordOfAMissingUnitIsRefusedWhenUnitsAreNotToBeAdded()
        {
            KeyWordInfo a = Row(0, "单元1", "鲜花", "1.5", "精确", "http://www.example.com/");
            // The row's plan was never created, and with false as the first flag, where the first
            // test passed true, the row is ignored rather than its plan and unit being made.
            new KeywordOperate().AddKeyword(new List<OperateInfo> { a }, false, true);
            Assert.Equal("忽略", a.OperateResult);
            Assert.Equal("推广计划不存在", a.OperateMsg);
        }
    }
}

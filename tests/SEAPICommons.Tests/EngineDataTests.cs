/*
 * Exercises the SEAPICommons engine services against the ad API served for the AdApi collection.
 * It covers reply parsing, failures that must come back in an OperResult instead of as exceptions,
 * and round trips where data sent through CLService or an engine service is read back. Header
 * picks credentials by engine number; every number other than 1 and 10 gets se 15. Private methods
 * are reached by reflection where the behaviour has no public entry.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using AdApiServer.Tests;
using SEAPICommons.API.baidunms;
using SEAPICommons.API.qihoo;
using SEAPICommons.API.shenma;
using SEAPICommons.API.sogou;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Xunit;

namespace SEAPICommons.Tests
{
    /// <summary>What the services send, read back and find again, per engine, against stubs/AdApiServer.</summary>
    [Collection("AdApi")]
    public class EngineDataTests
    {
        private static SEAuthHeader Header(int se)
        {
            switch (se)
            {
                case 1: return AdApiFixture.Header(1, "baidu-user", "baidu-pass", "baidu-token");
                case 10: return new SEAuthHeader { Se = 10, User = "qihoo-user", Password = "qihoo-pass" };
                default: return new SEAuthHeader { Se = 15, User = "shenma-user", Password = "shenma-pass", Token = "shenma-token" };
            }
        }

        private static long AddPlan(CLService cls, string name)
        {
            OperResult r = cls.AddPlan(new[] { new SEPlan { PlanName = name, PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } });
            // Depending on the engine, AddPlan returns either the created SEPlan array in Obj or
            // the new id in Ivalue. Both shapes yield the plan id.
            return r.Obj is SEPlan[] ? ((SEPlan[])r.Obj)[0].PlanId : r.Ivalue;
        }

        [Fact]
        public void QihooAddKeywordReplyKeepsA64BitExistingId()
        {
            QihooAddKeywordResult r = new QihooKeywordService(Header(10))
                .ConvertJsonToObj<QihooAddKeywordResult>("{\"errno\":0,\"keywordIdList\":[4294967298],\"failures\":[{\"code\":\"40201\",\"existId\":4294967298,\"message\":\"exists\"}]}");
            Assert.Equal(4294967298L, r.failures.Single().existId);
        }

        [Fact]
        public void QihooManagerLoginThatCannotConnectReturnsAnError()
        {
            string host = ConfigurationManager.AppSettings["SEAPI.QihooLoginHost"];
            // The setting is changed before the service is created at the next step. Closed port 1
            // makes the manager login fail to connect, and the original value is restored in
            // finally.
            ConfigurationManager.AppSettings["SEAPI.QihooLoginHost"] = "http://127.0.0.1:1";
            List<ClientInfo> clients = null;
            try
            {
                // NotNull checks the returned error value, not the clients list.
                Assert.NotNull(new QihooAPIInfoService().GetClientsByManagerLogin(new SEAuthHeader { Se = 10, User = "qihoo-user", Password = "qihoo-pass",
                    AgentUserName = "YOUR-QIHOO-API-KEY", AgentPassword = "YOUR-QIHOO-API-SECRET-0000000000" }, ref clients));
            }
            finally { ConfigurationManager.AppSettings["SEAPI.QihooLoginHost"] = host; }
        }

        [Fact]
        public void BaiduFilePathFailureIsReturnedNotThrown()
        {
            // BaiduV4BulkJobService is created by type name, with the header as its constructor
            // argument, so its private getFilePath can be invoked on a file that does not exist.
            object bulk = System.Activator.CreateInstance(typeof(CLService).Assembly.GetType("SEAPICommons.API.baiduV4.BaiduV4BulkJobService"), Header(1));
            OperResult r = (OperResult)bulk.GetType().GetMethod("getFilePath", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bulk, new object[] { "no-such-file" });
            // The failure must show in Code, a null Obj and a non-empty FailureCollection. An
            // exception would surface as TargetInvocationException and fail the test.
            Assert.NotEqual(AGSTATUS.SUCCESS, r.Code);
            Assert.Null(r.Obj);
            Assert.NotEmpty(r.FailureCollection);
        }

        [Fact]
        public void SogouKeywordIdsOfNoReplyAreNull()
        {
            // what BuildSougouModels gives for a request that got no reply
            MethodInfo build = typeof(SogouKeywordService).GetMethod("BuildCpcIds", BindingFlags.NonPublic | BindingFlags.Instance);
            // A null argument gives BuildCpcIds no reply to read, and it must return null rather
            // than throw.
            Assert.Null(build.Invoke(new SogouKeywordService(Header(1)), new object[] { null }));
        }

        [Fact]
        public void NmsTargetInfoKeepsWordsRelationsAndPeople()
        {
            BaiduNmsUnitConfigService s = new BaiduNmsUnitConfigService(Header(1));
            // TargetType 3 is sent together with all three sub-items for unit 79. Each value is
            // expected back unchanged from GetTargetInfo.
            Assert.Equal(AGSTATUS.SUCCESS, s.SEtTargetInfo(new SETargetInfo { UnitID = 79, TargetType = 3, QtItem = new SEQtItem { AliveDays = 7, QtWordList = new[] { "鲜花" } },
                RtItem = new SERtItem { AliveDays = 30, RtRelation = new[] { new SERtRelation { FcPlanId = 5, FcPlanName = "p", RelationType = 1 } } },
                VtItem = new SEVtItem { RelatedPeopleIds = new[] { 9L } } }).Code);
            SETargetInfo t = s.GetTargetInfo(new long[] { 79 }).Single();
            Assert.Equal(3, t.TargetType);
            Assert.Equal(new[] { "鲜花" }, t.QtItem.QtWordList);
            Assert.Equal(30, t.RtItem.AliveDays);
            Assert.Equal("p", t.RtItem.RtRelation.Single().FcPlanName);
            Assert.Equal(new[] { 9L }, t.VtItem.RelatedPeopleIds);
        }

        [Theory]
        [InlineData(15)]
        [InlineData(10)]
        [InlineData(1)]
        public void CreativeIsFoundByUnitAndTitle(int se)
        {
            CLService cls = new CLService(Header(se));
            string plan = "by-title-" + se;
            // Plan, unit and creative are created in that order because each needs the id of the
            // one before. The creative carries both PC and mobile URLs.
            long unit = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = AddPlan(cls, plan), UnitName = "u", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            long id = ((SECreative[])cls.AddCreative(new[] { new SECreative { AdgroupId = unit, Title = "鲜花速递", TitleSpecified = true, Description1 = "当天送达", Des1Specified = true,
                PcDisplayUrl = "f.example.com", PCDisplayUrlSpecified = true, PcDestinationUrl = "http://f.example.com", PCDestinationUrlSpecified = true,
                MobileDisplayUrl = "m.example.com", MobileDisplayUrlSpecified = true, MobileDestinationUrl = "http://m.example.com", MobileDestinationUrlSpecified = true } }).Obj)[0].CreativeId;
            // The creative is found twice: by unit id with the same service, and by plan and unit
            // names with a new CLService, so the lookup relies on no state kept by the creating
            // service.
            Assert.Equal(id, cls.GetCreativeIdByTitle(unit, "鲜花速递"));
            Assert.Equal(id, new CLService(Header(se)).GetCreativeByCreativeTitle(plan, "u", "鲜花速递").CreativeId);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(10)]
        [InlineData(15)]
        public void UnitPriceIsSentWithADotUnderACommaCulture(int se)
        {
            CLService cls = new CLService(Header(se));
            long plan = AddPlan(cls, "comma-" + se);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE, 1.5 is written as "1,5". The unit is added under that culture, so a
            // price formatted with the current culture would reach the engine with a comma. The
            // culture is restored before the read-back.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            OperResult r;
            try { r = cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "u", UnitNameSpecified = true, MaxPrice = 1.5f, MaxPriceSpecified = true } }); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal(AGSTATUS.SUCCESS, r.Code);
            // The price is read back through a fresh service and compared to two decimal places,
            // as MaxPrice is a float.
            Assert.Equal(1.5f, new CLService(Header(se)).GetUnitById(new[] { ((SEUnit[])r.Obj)[0].UnitId }).Single().MaxPrice, 2);
        }

        [Fact]
        public void FailureWithoutAnItemIndexNamesNoItem()
        {
            // A field path without an [n] suffix gives -1, so no single item is named. The path
            // ending in [2] gives index 2.
            Assert.Equal(-1, new SogouCreativeService(Header(1)).GetFailIndex("addCpcIdeaReq.cpcIdeaTypes"));
            Assert.Equal(2, new SogouCreativeService(Header(1)).GetFailIndex("addCpcIdeaReq.cpcIdeaTypes[2]"));
            Assert.Equal(-1, new ShenmaUnitService(Header(15)).GetFailIndex("body.adgroupTypes"));
        }
    }
}

/*
 * Checks that SEServiceFactory picks the service class for each engine from the header's Se value:
 * 1, 2, 3, 10 and 15 each get their own implementations, and for Baidu the API info service comes
 * from the V3 family while the account service comes from V4. Engine-specific services are built
 * only for their engine and are null for others, as is the account service for an engine the
 * factory does not know.
 */
using SEAPICommons.API.baidunms;
using SEAPICommons.API.baiduV3;
using SEAPICommons.API.baiduV4;
using SEAPICommons.API.google;
using SEAPICommons.API.qihoo;
using SEAPICommons.API.shenma;
using SEAPICommons.API.sogou;
using SEAPICommons.common;
using Xunit;

namespace SEAPICommons.Tests
{
    // the services read their addresses once: with the stand-in's fixture, before any service is made
    [Collection("AdApi")]
    public class ServiceFactoryTests
    {
        /// <summary>
        /// Se drives the choice; the user name only fills the header.
        /// </summary>
        private static SEAuthHeader Header(int se) { return new SEAuthHeader { Se = se, User = "u" }; }

        [Fact]
        public void FactoryChoosesEachEnginesServices()
        {
            SEServiceFactory f = SEServiceFactory.getInstance();
            Assert.IsType<BaiduV4AccountService>(f.createAccountService(Header(1)));
            Assert.IsType<GooglePlanService>(f.createPlanService(Header(2)));
            Assert.IsType<SogouKeywordService>(f.createKeywordService(Header(3)));
            Assert.IsType<QihooCreativeService>(f.createCreativeService(Header(10)));
            Assert.IsType<ShenmaUnitService>(f.createUnitService(Header(15)));
            Assert.IsType<BaiduV3APIInfoService>(f.createAPIInfoService(Header(1)));
            Assert.IsType<GoogleAPIInfoService>(f.createAPIInfoService(Header(2)));
        }

        [Fact]
        public void EngineSpecificServicesOnlyForTheirEngine()
        {
            // A plain new instance chooses the same way as the shared one from getInstance.
            SEServiceFactory f = new SEServiceFactory();
            Assert.IsType<BaiduNmsPlanService>(f.createNmsPlanService(Header(1)));
            // Media 10 gets no Nms plan service, just as media 1 gets no new creative service
            // below.
            Assert.Null(f.createNmsPlanService(Header(10)));
            Assert.NotNull(f.CreateNewCreativeService(Header(10)));
            Assert.Null(f.CreateNewCreativeService(Header(1)));
            Assert.IsType<ShenmaAdvancedCreativeService>(f.CreateAdvancedCreative(Header(15)));
            Assert.IsType<BaiduV4TabsService>(f.CreateTabsService(Header(1)));
        }

        [Fact]
        public void UnknownEngineGetsNoService()
        {
            Assert.Null(SEServiceFactory.getInstance().createAccountService(Header(99)));
        }
    }
}

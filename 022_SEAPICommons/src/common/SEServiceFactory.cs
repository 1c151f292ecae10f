// Chooses each engine's service from SEAuthHeader.Se (see SEType): Baidu uses the V4 JSON
// services, plus the V3 SOAP one where V4 has none (folders) and the NMS (network)
// services; a service that an engine does not offer is null.
using SEAPICommons.API.baidunms;
using SEAPICommons.API.baiduV3;
using SEAPICommons.API.baiduV4;
using SEAPICommons.API.google;
using SEAPICommons.API.qihoo;
using SEAPICommons.API.shenma;
using SEAPICommons.API.sogou;
using SEAPICommons.common.Interface;

namespace SEAPICommons.common
{
    /// <summary>
    /// Maps the engine in an SEAuthHeader to a concrete service. Every method reads header.Se
    /// through Engine and builds a new service on each call, with nothing cached. It returns null
    /// for an engine it has no case for, so each caller must check for null before use.
    /// </summary>
    public class SEServiceFactory
    {
        /// <summary>
        /// Created once, when the type is first used, and handed back by getInstance. The class
        /// holds no instance state, so an object made through the public constructor behaves the
        /// same.
        /// </summary>
        private static readonly SEServiceFactory _instance = new SEServiceFactory();

        public SEServiceFactory() { }

        public static SEServiceFactory getInstance() { return _instance; }

        /// <summary>
        /// A null header throws NullReferenceException here. An enum cast does not check that the
        /// value names a member, so an unknown engine value falls to the default branch and the
        /// caller gets null.
        /// </summary>
        private static SEType Engine(SEAuthHeader header) { return (SEType)header.Se; }

        /// <summary>
        /// Each constructor receives the header, so the returned service is bound to that header.
        /// </summary>
        public IAccountService createAccountService(SEAuthHeader header)
        {
            switch (Engine(header))
            {
                case SEType.Baidu: return new BaiduV4AccountService(header);
                case SEType.Google: return new GoogleAccountService(header);
                case SEType.Sogou: return new SogouAccountService(header);
                case SEType.Qihoo: return new QihooAccountService(header);
                case SEType.Shenma: return new ShenmaAccountService(header);
                default: return null;
            }
        }

        public IPlanService createPlanService(SEAuthHeader header)
        {
            switch (Engine(header))
            {
                case SEType.Baidu: return new BaiduV4PlanService(header);
                case SEType.Google: return new GooglePlanService(header);
                case SEType.Sogou: return new SogouPlanService(header);
                case SEType.Qihoo: return new QihooPlanService(header);
                case SEType.Shenma: return new ShenmaPlanService(header);
                default: return null;
            }
        }

        /// <summary>
        /// Only Baidu has a network counterpart; every other engine gets null here and in the other
        /// createNms methods.
        /// </summary>
        public IPlanService createNmsPlanService(SEAuthHeader header)
        {
            return Engine(header) == SEType.Baidu ? new BaiduNmsPlanService(header) : null;
        }

        public IUnitService createUnitService(SEAuthHeader header)
        {
            switch (Engine(header))
            {
                case SEType.Baidu: return new BaiduV4UnitService(header);
                case SEType.Google: return new GoogleUnitService(header);
                case SEType.Sogou: return new SogouUnitService(header);
                case SEType.Qihoo: return new QihooUnitService(header);
                case SEType.Shenma: return new ShenmaUnitService(header);
                default: return null;
            }
        }

        public IUnitService createNmsUnitService(SEAuthHeader header)
        {
            return Engine(header) == SEType.Baidu ? new BaiduNmsUnitService(header) : null;
        }

        public IKeywordService createKeywordService(SEAuthHeader header)
        {
            switch (Engine(header))
            {
                case SEType.Baidu: return new BaiduV4KeywordService(header);
                case SEType.Google: return new GoogleKeywordService(header);
                case SEType.Sogou: return new SogouKeywordService(header);
                case SEType.Qihoo: return new QihooKeywordService(header);
                case SEType.Shenma: return new ShenmaKeywordService(header);
                default: return null;
            }
        }

        public ICreativeService createCreativeService(SEAuthHeader header)
        {
            switch (Engine(header))
            {
                case SEType.Baidu: return new BaiduV4CreativeService(header);
                case SEType.Google: return new GoogleCreativeService(header);
                case SEType.Sogou: return new SogouCreativeService(header);
                case SEType.Qihoo: return new QihooCreativeService(header);
                case SEType.Shenma: return new ShenmaCreativeService(header);
                default: return null;
            }
        }

        public ICreativeService createNmsCreativeService(SEAuthHeader header)
        {
            return Engine(header) == SEType.Baidu ? new BaiduNmsCreativeService(header) : null;
        }

        /// <summary>
        /// Shenma has no case here, unlike the account, plan, unit, keyword and creative methods,
        /// so a Shenma header yields null.
        /// </summary>
        public IReportService createReportService(SEAuthHeader header)
        {
            switch (Engine(header))
            {
                case SEType.Baidu: return new BaiduV4ReportService(header);
                case SEType.Google: return new GoogleReportService(header);
                case SEType.Sogou: return new SogouReportService(header);
                case SEType.Qihoo: return new QihooReportService(header);
                default: return null;
            }
        }

        public IReportService createNmsReportService(SEAuthHeader header)
        {
            return Engine(header) == SEType.Baidu ? new BaiduNmsReportService(header) : null;
        }

        /// <summary>
        /// Only Baidu has a keyword-research service, built on V4.
        /// </summary>
        public IKRService createKRService(SEAuthHeader header)
        {
            return Engine(header) == SEType.Baidu ? new BaiduV4KRService(header) : null;
        }

        /// <summary>
        /// The header only selects the engine; none of these constructors receives it, so the
        /// returned service does not depend on the header's other values.
        /// </summary>
        public IAPIInfoService createAPIInfoService(SEAuthHeader header)
        {
            switch (Engine(header))
            {
                case SEType.Baidu: return new BaiduV3APIInfoService();
                case SEType.Google: return new GoogleAPIInfoService();
                case SEType.Sogou: return new SogouAPIInfoService();
                case SEType.Qihoo: return new QihooAPIInfoService();
                case SEType.Shenma: return new ShenmaAPIInfoService();
                default: return null;
            }
        }

        public IBulkJobService createBulkJobService(SEAuthHeader header)
        {
            switch (Engine(header))
            {
                case SEType.Baidu: return new BaiduV4BulkJobService(header);
                case SEType.Google: return new GoogleBulkJobService(header);
                case SEType.Sogou: return new SogouBulkJobService(header);
                case SEType.Qihoo: return new QihooBulkJobService(header);
                case SEType.Shenma: return new ShenmaBulkJobService(header);
                default: return null;
            }
        }

        public IFolderService createFolderService(SEAuthHeader header)
        {
            return Engine(header) == SEType.Baidu ? new BaiduV3FolderService(header) : null;
        }

        /// <summary>
        /// This and the three methods after it start with a capital C, unlike the create methods
        /// above; C# matches names by case, so callers must use the exact spelling. The switch has
        /// a single case: only Qihoo gets a preview service.
        /// </summary>
        public IPreviewService CreatePreviewService(SEAuthHeader header)
        {
            switch (Engine(header))
            {
                case SEType.Qihoo: return new QihooPreviewService(header);
                default: return null;
            }
        }

        public INewCreativeService CreateNewCreativeService(SEAuthHeader header)
        {
            // SEAPICommons.API.Qihoo with a capital Q is a different namespace from the lower-case
            // qihoo one imported above, since C# names are case-sensitive, so the type is written
            // in full.
            return Engine(header) == SEType.Qihoo ? new SEAPICommons.API.Qihoo.QihooNewCreativeService(header) : null;
        }

        public IAdvancedCreativeService CreateAdvancedCreative(SEAuthHeader header)
        {
            // Only Shenma gets an advanced-creative service; the other engines get null.
            return Engine(header) == SEType.Shenma ? new ShenmaAdvancedCreativeService(header) : null;
        }

        public ITabsService CreateTabsService(SEAuthHeader header)
        {
            // Only Baidu gets a tabs service, built on V4.
            return Engine(header) == SEType.Baidu ? new BaiduV4TabsService(header) : null;
        }
    }
}

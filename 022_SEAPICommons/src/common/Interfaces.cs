// Service interfaces that CLService and SEServiceFactory work through, written from the calls
// that CLService makes and the members that the engine services implement.
using System;
using System.Collections.Generic;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV3;
using SEAPICommons.common.Entity.baiduV4;

namespace SEAPICommons.common
{
    public interface IPlanService
    {
        /// <summary>
        /// Keyed by plan name (string to long), unlike IUnitService.PlanMap, which is keyed by
        /// long.
        /// </summary>
        Dictionary<string, long> PlanMap { get; }
        /// <summary>
        /// Declared next to the maps, for discarding whatever an implementation keeps between
        /// calls.
        /// </summary>
        void ClearCache();
        SEPlan[] GetAllPlan();
        SEPlan[] GetAllPlanV2();
        SEPlan[] GetPlanById(long[] id);
        long GetPlanIdByName(string planname);
        /// <summary>
        /// Add and Update each have a single and an array overload.
        /// </summary>
        OperResult AddPlan(SEPlan plan);
        OperResult AddPlan(SEPlan[] plan);
        OperResult UpdatePlan(SEPlan plan);
        OperResult UpdatePlan(SEPlan[] plan);
        /// <summary>
        /// Delete has only an array form, so deleting one plan means wrapping it in a one-element
        /// array.
        /// </summary>
        OperResult DeletePlan(SEPlan[] plan);
    }

    public interface IUnitService
    {
        /// <summary>
        /// Keyed by long, unlike IPlanService.PlanMap's string keys.
        /// </summary>
        Dictionary<long, long> PlanMap { get; }
        void ClearCache();
        SEUnit[] GetUnitById(long[] id);
        /// <summary>
        /// The BaiduV3, Google, Qihoo, Shenma and Sogou unit services implement this by logging an
        /// error and returning null, so callers must check for null.
        /// </summary>
        SEUnit[] GetUnitById(long[] ids, int type);
        SEUnit[] GetUnitByPlan(long planId);
        /// <summary>
        /// The lookup takes a planId as well as the name, so the unit is sought within that plan.
        /// </summary>
        long GetUnitIdByName(long planId, string unitName);
        OperResult AddUnit(SEUnit unit);
        OperResult AddUnit(SEUnit[] unit);
        OperResult UpdateUnit(SEUnit unit);
        OperResult UpdateUnit(SEUnit[] unit);
        /// <summary>
        /// As with plans, deletion takes only an array.
        /// </summary>
        OperResult DeleteUnit(SEUnit[] unit);
    }

    public interface IReportService
    {
        /// <summary>
        /// One of two ways to ask for a report id; the other takes dates and level numbers
        /// directly. Both return an OperResult.
        /// </summary>
        OperResult GetProfessionalReportId(SEReport seReportRequestType);
        OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, int levelOfDetails, int unitOfTime);
        /// <summary>
        /// The report id is passed as a string here and in GetReportFileUrl.
        /// </summary>
        OperResult GetReportState(string reportId);
        OperResult GetReportFileUrl(string reportId);
        OperResult DownloadReport(SEReport seReportRequestType, string filename);
        /// <summary>
        /// Unlike the other members, this returns bool and hands the URL back through the ref
        /// argument.
        /// </summary>
        bool GetSearchWordsReportFileURL(DateTime startDate, DateTime endDate, int levelOfDetails, ref string fileURL);
    }

    public interface INewCreativeService
    {
        /// <summary>
        /// The sublink calls appear twice, with and without a device int (see
        /// GetSublinkBySublinkId(long[] ids) below), so an implementation must provide both sets.
        /// </summary>
        SESublinkType[] GetSublinkBySublinkId(long[] idList, int device);
        OperResult AddSublink(SESublinkType[] sublinkList, int device);
        OperResult UpdateSublink(SESublinkType[] sublinkList, int device);
        OperResult DeleteSublink(SESublinkType[] sublinkList, int device);
        /// <summary>
        /// The phone calls take no device argument.
        /// </summary>
        SEPhoneType[] GetPhoneByPhoneId(long[] ids);
        OperResult AddPhone(SEPhoneType[] phoneList);
        OperResult UpdatePhone(SEPhoneType[] phoneList);
        OperResult DeletePhone(SEPhoneType[] phoneList);
        SEImageType[] GetImageByGroupId(long[] groupIdList, int device);
        OperResult AddImage(SEImageType[] imageList, int device);
        OperResult UpdateImage(SEImageType[] imageList, int device);
        OperResult DeleteImage(SEImageType[] imageList, int device);
        /// <summary>
        /// The device-less sublink overloads, alongside the ones above.
        /// </summary>
        SESublinkType[] GetSublinkBySublinkId(long[] ids);
        OperResult AddSublink(SESublinkType[] sublinks);
        OperResult UpdateSublink(SESublinkType[] sublinks);
        OperResult DeleteSublink(SESublinkType[] sublinks);
        /// <summary>
        /// Android and iOS apps have separate get, add, update and delete sets.
        /// </summary>
        SEAndroidAppType[] GetAndroidAppByAppId(long[] ids);
        OperResult AddAndroidApp(SEAndroidAppType[] apps);
        OperResult UpdateAndroidApp(SEAndroidAppType[] apps);
        OperResult DeleteAndroidApp(SEAndroidAppType[] apps);
        SEIosAppType[] GetIosAppByAppId(long[] ids);
        OperResult AddIosApp(SEIosAppType[] apps);
        OperResult UpdateIosApp(SEIosAppType[] apps);
        OperResult DeleteIosApp(SEIosAppType[] apps);
    }

    public interface ITabsService
    {
        SETabs[] GetTabs(int idType);
        /// <summary>
        /// An overload of GetTabs that also takes a fields string.
        /// </summary>
        SETabs[] GetTabs(int idType, string fields);
        /// <summary>
        /// Lower-case names; C# member names are case-sensitive, so implementations must use this
        /// exact spelling.
        /// </summary>
        OperResult updateKeywordPriceByTabs(AsyncUpdateWordRequest request);
        OperResult getTaskDataList(AsyncGetTaskDataRequest request);
    }
}

namespace SEAPICommons.common.Interface
{
    public interface IBulkJobService
    {
        /// <summary>
        /// The first overload takes file names. The other two fill urls through ref; isdeeplink
        /// defaults to false.
        /// </summary>
        OperResult GetAllStatusReportFile(string[] fileNames, DateTime startTime, DateTime endTime);
        OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, bool isdeeplink = false);
        /// <summary>
        /// Adds planIds. A call without planIds binds to the overload above it.
        /// </summary>
        OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, long[] planIds, bool isdeeplink = false);
    }

    public interface IPreviewService
    {
        /// <summary>
        /// Takes several queries at once and returns a map from string to SEPreviewResult rather
        /// than an array.
        /// </summary>
        Dictionary<string, SEPreviewResult> GetPreview(string[] querys, int page, string region);
    }

    public interface IAdvancedCreativeService
    {
        /// <summary>
        /// Looked up by ad group ids, returning group types rather than the Advanced*Type items
        /// used elsewhere in this interface.
        /// </summary>
        GroupAdvancedGolden[] GetAdvancedGoldenByAdgroupId(long[] adgroupIds);
        GroupAdvancedImgLink[] GetAdvancedImgLinkByAdgroupId(long[] adgroupIds);
        OperResult AddAdvancedAndroidApp(SEAdvancedAndroidAppType[] advancedApps);
        OperResult DeleteAdvancedAndroidApp(SEAdvancedAndroidAppType[] advancedApps);
        OperResult UpdateAdvancedAndroidApp(SEAdvancedAndroidAppType[] advancedApps);
        OperResult AddAdvancedIosApp(SEAdvancedIosAppType[] advancedApps);
        OperResult DeleteAdvancedIosApp(SEAdvancedIosAppType[] advancedApps);
        OperResult UpdateAdvancedIosApp(SEAdvancedIosAppType[] advancedApps);
        OperResult AddAdvancedCss(SEAdvancedCssType[] advancedCsss);
        OperResult DeleteAdvancedCss(SEAdvancedCssType[] advancedCsss);
        OperResult UpdateAdvancedCss(SEAdvancedCssType[] advancedCsss);
        OperResult AddAdvancedGolden(SEAdvancedGoldenType[] advancedGoldens);
        OperResult UpdateAdvancedGolden(SEAdvancedGoldenType[] advancedGoldens);
        OperResult DeleteAdvancedGolden(SEAdvancedGoldenType[] advancedGoldens);
        OperResult AddAdvancedImgLink(SEAdvancedImgLinkType[] advancedImgLinks);
        OperResult UpdateAdvancedImgLink(SEAdvancedImgLinkType[] advancedImgLinks);
        OperResult DeleteAdvancedImgLink(SEAdvancedImgLinkType[] advancedImgLinks);
        SEAdvancedCssType[] GetAdvancedCssByAdvancedCssId(long[] ids);
        /// <summary>
        /// The same lookup as the overload above, with the call's outcome also reported through the
        /// ref OperResult.
        /// </summary>
        SEAdvancedCssType[] GetAdvancedCssByAdvancedCssId(long[] ids, ref OperResult result);
        SEAdvancedGoldenType[] GetAdvancedGoldenById(long[] ids);
        SEAdvancedAndroidAppType[] GetAdvancedAndroidAppTypeByAdvancedAppId(long[] ids);
        SEAdvancedIosAppType[] GetAdvancedIosAppTypeByAdvancedAppId(long[] ids);
        SEAdvancedImgLinkType[] GetAdvancedImgLinkById(long[] ids);
        /// <summary>
        /// Takes no arguments and returns a List, unlike the array returns elsewhere in this
        /// interface.
        /// </summary>
        List<AndroidApp> GetAndroidApps();
        /// <summary>
        /// Looks up one app by a single id and returns one object.
        /// </summary>
        IosApp GetIosAppByAppId(long appId);
    }
}

namespace SEAPICommons.common.Interface.baiduV3
{
    public interface IReportServiceV3
    {
        OperResult GetProfessionalReportId(SEReport seReportRequestType);
        /// <summary>
        /// The V3 form adds a device argument to the date-based report request.
        /// </summary>
        OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, int levelOfDetails, int unitOfTime, int device);
        OperResult getRealTimeData(RealTimeRequestTypeV3 RealTimeRequestTypes);
        OperResult getRealTimeQueryData(RealTimeQueryRequestTypeV3 realTimeQueryRequestTypes);
        /// <summary>
        /// Takes the same RealTimeRequestTypeV3 as getRealTimeData.
        /// </summary>
        OperResult getRealTimePair(RealTimeRequestTypeV3 RealTimeRequestTypes);
    }
}

namespace SEAPICommons.common.Interface.baidunms
{
    public interface IBaiduNmsCodeService
    {
        /// <summary>
        /// Both calls take no arguments and return their data in an OperResult.
        /// </summary>
        OperResult GetAllCategory();
        OperResult GetAllRegion();
    }

    public interface IBaiduNmsUnitConfigService
    {
        /// <summary>
        /// Each getter takes an array of unit ids and returns an array.
        /// </summary>
        SEExcludeIp[] GetExcludeIp(long[] unitIds);
        SEExcludeSite[] GetExcludeSite(long[] unitIds);
        SERegionConfig[] GetRegionConfig(long[] unitIds);
        SESiteConfig[] GetSiteConfig(long[] unitIds);
        SESiteUrl[] GetSiteUrl(long[] unitIds);
        SETargetInfo[] GetTargetInfo(long[] unitIds);
        SETradeSitePrice[] GetTradeSitePrice(long[] unitIds);
        /// <summary>
        /// Each setter takes one object, so changing several units means one call per unit.
        /// </summary>
        OperResult SetExcludeIp(SEExcludeIp seExcludeIp);
        OperResult SetExcludeSite(SEExcludeSite seExcludeSite);
        OperResult SetRegionConfig(SERegionConfig seRegionConfig);
        /// <summary>
        /// These names are spelled "SEt"; implementations must use exactly this casing.
        /// </summary>
        OperResult SEtSiteConfig(SESiteConfig seSiteConfig);
        OperResult SEtSiteUrl(SESiteUrl seSiteUrl);
        OperResult SEtTargetInfo(SETargetInfo seTargetInfo);
        OperResult SEtTradeSitePrice(SETradeSitePrice seTradeSitePrice);
    }
}

// More entity members and types of SEAPICommons, written from what the callers use.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.common
{
    public partial class SEUnit
    {
        /// <summary>
        /// A flag of its own, separate from ExactNegativeWordsSpecified further down; setting one
        /// leaves the other unchanged, and like every bool in this class it starts false.
        /// </summary>
        public bool ExactNegativeSpecified { get; set; }
        public long UnitId { get; set; }
        public bool UnitIdSpecified { get; set; }
        public long PlanId { get; set; }
        public bool PlanIdSpecified { get; set; }
        /// <summary>
        /// PlanName has no Specified partner, unlike PlanId beside it, so nothing on the object
        /// marks whether it was given; it stays null until set.
        /// </summary>
        public string PlanName { get; set; }
        public string UnitName { get; set; }
        public bool UnitNameSpecified { get; set; }
        public double MaxPrice { get; set; }
        public bool MaxPriceSpecified { get; set; }
        public bool Pause { get; set; }
        public bool PauseSpecified { get; set; }
        /// <summary>
        /// NegativeWords and ExactNegativeWords start null, not empty, so code that loops over them
        /// must handle null as well as a zero-length array.
        /// </summary>
        public string[] NegativeWords { get; set; }
        public bool NegativeWordsSpecified { get; set; }
        public string[] ExactNegativeWords { get; set; }
        public bool ExactNegativeWordsSpecified { get; set; }
        /// <summary>
        /// Status and PauseStatus are separate ints, and only Status has a Specified flag; nothing
        /// in this class keeps PauseStatus in step with Pause or Status.
        /// </summary>
        public int Status { get; set; }
        public bool StatusSpecified { get; set; }
        public int PauseStatus { get; set; }
        /// <summary>
        /// PriceRatio and PcPriceRatio are doubles that start at 0, so a ratio of 0 and a ratio
        /// never set look alike unless the matching Specified flag is checked.
        /// </summary>
        public double PriceRatio { get; set; }
        public bool PriceRatioSpecified { get; set; }
        public double PcPriceRatio { get; set; }
        public bool PcPriceRatioSpecified { get; set; }
        public int ADPlatformOS { get; set; }
        public bool ADPlatformOSSpecified { get; set; }
        public int UnitLine { get; set; }
        public int Type { get; set; }
    }
    public partial class SEAccountInfoBaiduV2
    {
        /// <summary>
        /// Balance, Cost, Payment, PcBalance and MobileBalance are separate doubles. This class
        /// derives none of them from the others, so a total need not equal PcBalance plus
        /// MobileBalance.
        /// </summary>
        public double Balance { get; set; }
        /// <summary>
        /// Every other number in this class starts at 0; this initializer keeps a Budget of 0
        /// distinct from no budget at all.
        /// </summary>
        public double Budget { get; set; } = -1; // -1: no budget given (FrmExecuteSetting.CheckBudget)
        public bool BudgetSpecified { get; set; }
        public bool CanManageClients { get; set; }
        public string CompanyName { get; set; }
        public double Cost { get; set; }
        public long CustomerId { get; set; }
        public string[] ExcludeIp { get; set; }
        public bool ExcludeIpSecified { get; set; }
        public bool IsDynamicCreative { get; set; }
        public bool IsDynamicCreativeSpecified { get; set; }
        public bool IsDynamicHotRedirect { get; set; }
        public bool IsDynamicHotRedirectSpecified { get; set; }
        public bool IsDynamicTagSublink { get; set; }
        public bool IsDynamicTagSublinkSpecified { get; set; }
        public bool IsDynamicTitle { get; set; }
        public bool IsDynamicTitleSpecified { get; set; }
        public string Login { get; set; }
        public double MobileBalance { get; set; }
        public string[] OpenDomains { get; set; }
        public double Payment { get; set; }
        public double PcBalance { get; set; }
        /// <summary>
        /// RegionTarget is an int array here but a string array on SEPlanBaiduV2, so copying
        /// targets between account and plan needs a conversion in each direction.
        /// </summary>
        public int[] RegionTarget { get; set; }
        public bool RegionTargetSpecified { get; set; }
        /// <summary>
        /// Regions is a second, string array with no Specified flag; no code here relates it to
        /// RegionTarget.
        /// </summary>
        public string[] Regions { get; set; }
        public int UserLevel { get; set; }
        public long Userid { get; set; }
        public string Username { get; set; }
        public string Error { get; set; }
        /// <summary>
        /// Rquota also appears, with the same int type, on GetAdgroupByseedWordResponse.
        /// </summary>
        public int Rquota { get; set; }
    }
    public partial class OperResult
    {
    }
    public partial class SEAuthHeader
    {
    }
    public partial class Schedule
    {
    }
    public partial class OfflineTime
    {
    }
    public partial class ClientInfo
    {
    }
    public partial class SETabs
    {
    }
    public partial class SEPreviewResult
    {
    }
    /// <summary>
    /// Describes a report request with dates, device, platform, detail level and type as plain
    /// values. There are no Specified flags, so every member is present whether set or not. Codes
    /// such as ReportType, Format and UnitOfTime are raw ints, and no enum here limits their range.
    /// </summary>
    public class SEReport
    {
        /// <summary>
        /// Holds SEReportAttribute key/value pairs. The array does not prevent duplicate keys, so
        /// whoever reads it decides which of two equal keys applies.
        /// </summary>
        public SEReportAttribute[] Attributes { get; set; }
        public int Device { get; set; }
        /// <summary>
        /// StartDate and EndDate start at DateTime.MinValue, and nothing in this class checks that
        /// StartDate is not after EndDate.
        /// </summary>
        public DateTime EndDate { get; set; }
        public int Format { get; set; }
        public bool IDOnly { get; set; }
        public int LevelOfDetails { get; set; }
        public string[] PerformanceData { get; set; }
        public int Platform { get; set; }
        public int ReportType { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// StatIds starts null; the array may hold any number of ids, including none.
        /// </summary>
        public long[] StatIds { get; set; }
        public int StatRange { get; set; }
        public int UnitOfTime { get; set; }
    }
    /// <summary>
    /// Pairs a file path with that file's MD5 string for each level: account, ad group, campaign,
    /// creative and keyword. It also has a tabs path with no MD5. The strings carry only what the
    /// producer wrote; nothing here opens the files or computes a hash.
    /// </summary>
    public class SEReportStatus
    {
        public string AccountFileMd5 { get; set; }
        public string AccountFilePath { get; set; }
        public string AdgroupFileMd5 { get; set; }
        public string AdgroupFilePath { get; set; }
        public string CampaignFileMd5 { get; set; }
        public string CampaignFilePath { get; set; }
        public string CreativeFileMd5 { get; set; }
        public string CreativeFilePath { get; set; }
        public string KeywordFileMd5 { get; set; }
        public string KeywordFilePath { get; set; }
        public string TabsFilePath { get; set; }
        /// <summary>
        /// These have plural names but are single strings, so if several creative files are listed
        /// they share one string whose layout is fixed by the code that fills it.
        /// </summary>
        public string newCreativeFileMd5s { get; set; }
        public string newCreativeFilePaths { get; set; }
    }
    /// <summary>
    /// One keyword-research row. The broad, exact, phrase and hot-month volumes are strings, while
    /// PV, PcPV and MobilePV are longs. Sorting or comparing the string volumes therefore needs
    /// parsing that allows text that isn't a number.
    /// </summary>
    public class SEKRResult
    {
        public string BroadPV { get; set; }
        public int Competition { get; set; }
        public string ExactPV { get; set; }
        public string Flag1 { get; set; }
        public string Flag2 { get; set; }
        public string Group { get; set; }
        public string HotMonth { get; set; }
        public string HotMonthPV { get; set; }
        public long MobilePV { get; set; }
        public long PV { get; set; }
        public long PcPV { get; set; }
        public string PhrasePV { get; set; }
        public string Word { get; set; }
    }
    /// <summary>
    /// Options for suggestions from seed words. CompeteLow and CompeteHigh are longs, but PvLow,
    /// PvHigh and MaxNum are strings, so the two kinds of bound are read differently. No member
    /// here enforces Low not above High.
    /// </summary>
    public class SESeedFilter
    {
        public long CompeteHigh { get; set; }
        public long CompeteLow { get; set; }
        /// <summary>
        /// Holds unit ids as longs, the same type as SEUnit.UnitId; it starts null.
        /// </summary>
        public long[] DuplicateUIds { get; set; }
        public string HotMonth { get; set; }
        /// <summary>
        /// MatchType is an int here while SEKeywordBaiduV2.MatchType is a string, so one cannot be
        /// assigned to the other without a conversion.
        /// </summary>
        public int MatchType { get; set; }
        public string MaxNum { get; set; }
        public string MonthFilter { get; set; }
        public string NegativeWord { get; set; }
        public string PvHigh { get; set; }
        public string PvLow { get; set; }
        public bool RegionExtend { get; set; }
        public bool RemoveDuplicate { get; set; }
        /// <summary>
        /// SearchRegion uses int codes, the same element type as SEAccountInfoBaiduV2.RegionTarget.
        /// </summary>
        public int[] SearchRegion { get; set; }
    }
    public class SEFolder
    {
        public long FolderId { get; set; }
        public string FolderName { get; set; }
    }
    /// <summary>
    /// FolderId has the same type as SEFolder.FolderId and SEFolderMonitor.FolderId, so monitors
    /// can be grouped by folder; Id and Type are plain values whose meaning is not fixed here.
    /// </summary>
    public class SEMonitor
    {
        public long MonitorId { get; set; }
        public long FolderId { get; set; }
        public long Id { get; set; }
        public int Type { get; set; }
    }
    /// <summary>
    /// A single key/value string pair, the element type of SEReport.Attributes.
    /// </summary>
    public class SEReportAttribute
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// IncludeQuality and IncludeTemp are strings, not bools, so the accepted text is set by
    /// whoever reads them; CpcPlanIds starts null.
    /// </summary>
    public class SEAccountFile
    {
        public long[] CpcPlanIds { get; set; }
        public string Format { get; set; }
        public string IncludeQuality { get; set; }
        public string IncludeTemp { get; set; }
    }
    public partial class SEAccountInfo
    {
    }
    public partial class SECreativeBaiduV2
    {
        /// <summary>
        /// These sit beside DeepLinkSpecified and DevicePreferenceSpecified further down. All four
        /// are independent properties, so setting one of a pair never changes the other.
        /// </summary>
        public bool IsDeepLinkSpecified { get; set; }
        public bool IsDevicePreferenceSpecified { get; set; }
        public int MobileStatus { get; set; }
        /// <summary>
        /// The _chs strings stand beside the int MobileStatus and Status, and nothing in this class
        /// derives them, so they change only when a caller sets them.
        /// </summary>
        public string MobileStatus_chs { get; set; }
        public string Status_chs { get; set; }
        public long CreativeId { get; set; }
        public bool CreativeIdSpecified { get; set; }
        public long AdgroupId { get; set; }
        public bool AdgroupIdSpecified { get; set; }
        public string AdgroupName { get; set; }
        public long PlanId { get; set; }
        public string PlanName { get; set; }
        public string Title { get; set; }
        public bool TitleSpecified { get; set; }
        public string Description1 { get; set; }
        public bool Des1Specified { get; set; }
        public string Description2 { get; set; }
        public bool Des2Specified { get; set; }
        public string PcDisplayUrl { get; set; }
        public bool PCDisplayUrlSpecified { get; set; }
        public string PcDestinationUrl { get; set; }
        public bool PCDestinationUrlSpecified { get; set; }
        public bool Pause { get; set; }
        public bool PauseSpecified { get; set; }
        public int PauseStatus { get; set; }
        public int Status { get; set; }
        public bool StatusSpecified { get; set; }
        public int DevicePreference { get; set; }
        public bool DevicePreferenceSpecified { get; set; }
        public string DeepLink { get; set; }
        public bool DeepLinkSpecified { get; set; }
        public int Creativeline { get; set; }
        public long LocalId { get; set; }
        /// <summary>
        /// ImageUrl and ImageData are independent, one a string and one a byte array that starts
        /// null. Width and Height start at 0 and are not computed from either.
        /// </summary>
        public string ImageUrl { get; set; }
        public byte[] ImageData { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// The global:: prefix makes the compiler look BaiduAPIV3 up from the root namespace, so a
        /// nested namespace or type of that name inside SEAPICommons cannot take its place.
        /// </summary>
        public global::BaiduAPIV3.AdgroupServiceV3.OfflineReason[] OfflineReasons { get; set; }
    }
    public partial class SECreative
    {
    }
    public partial class SEKeywordBaiduV2
    {
        /// <summary>
        /// IsDeepLinkSpecified and DeepLinkSpecified are separate properties, as are
        /// KeywordNameSpecified and KeywordSpecified, and each must be set on its own.
        /// </summary>
        public bool IsDeepLinkSpecified { get; set; }
        public bool KeywordNameSpecified { get; set; }
        public long KeywordId { get; set; }
        public bool KeywordIdSpecified { get; set; }
        public long UnitId { get; set; }
        public bool UnitIdSpecified { get; set; }
        public string UnitName { get; set; }
        public long PlanId { get; set; }
        public string PlanName { get; set; }
        public string Keyword { get; set; }
        public bool KeywordSpecified { get; set; }
        public double Price { get; set; }
        public bool PriceSpecified { get; set; }
        public string MatchType { get; set; }
        public bool MatchTypeSpecified { get; set; }
        public string PcDestinationUrl { get; set; }
        public bool PcDestinationUrlSpecified { get; set; }
        public bool Pause { get; set; }
        public bool PauseSpecified { get; set; }
        public int PauseStatus { get; set; }
        public int Status { get; set; }
        public bool StatusSpecified { get; set; }
        public string Status_chs { get; set; }
        public int MobileStatus { get; set; }
        public string MobileStatus_chs { get; set; }
        /// <summary>
        /// Tabs holds int codes and TabsShow a string. No code here builds TabsShow from Tabs, so
        /// after changing Tabs a caller that shows TabsShow must update it too.
        /// </summary>
        public int[] Tabs { get; set; }
        public bool TabsSpecified { get; set; }
        public string TabsShow { get; set; }
        public string DeepLink { get; set; }
        public bool DeepLinkSpecified { get; set; }
        public string MiniProgramUrl { get; set; }
        public bool MiniProgramUrlSpecified { get; set; }
        public int KeywordLine { get; set; }
        /// <summary>
        /// Quality and MobileQuality are ints here, while SeKeywordQuality holds them as strings,
        /// so copying from one to the other needs a parse that can fail on non-numeric text.
        /// </summary>
        public int Quality { get; set; }
        public int MobileQuality { get; set; }
        public int PcReason { get; set; }
        public int MobileReason { get; set; }
    }
    public partial class SEKeyword
    {
    }
    public partial class SEPlanBaiduV2
    {
        public string Biyi { get; set; }
        public bool BiyiSpecified { get; set; }
        public string ExtendAdType { get; set; }
        public double HasServiceRatio { get; set; }
        public bool HasServiceRatioSpecified { get; set; }
        public long MarketingTargetId { get; set; }
        public bool MobilehqPremiumSpecified { get; set; }
        public bool MobilehqSwitchSpecified { get; set; }
        /// <summary>
        /// Their Specified flags appear above as MobilehqPremiumSpecified and
        /// MobilehqSwitchSpecified, so code that matches by name has to use those forms.
        /// </summary>
        public double Mobilehq_premium { get; set; }
        public int Mobilehq_switch { get; set; }
        /// <summary>
        /// The property shares its name with its element type OfflineTime, which C# allows; inside
        /// the class the name resolves to the type or the property by context. BudgetOfflineTime
        /// below is a separate string.
        /// </summary>
        public OfflineTime[] OfflineTime { get; set; }
        public string PlanServiceRatio { get; set; }
        public bool PlanServiceRatioSpecified { get; set; }
        public string SearchIntention { get; set; }
        public bool SearchIntentionSpecified { get; set; }
        public long PlanId { get; set; }
        public bool PlanIdSpecified { get; set; }
        public string PlanName { get; set; }
        public bool PlanNameSpecified { get; set; }
        /// <summary>
        /// Schedule likewise shares its name with its element type, and it starts null.
        /// </summary>
        public Schedule[] Schedule { get; set; }
        public bool ScheduleSpecified { get; set; }
        public double Budget { get; set; }
        public bool BudgetSpecified { get; set; }
        public string[] RegionTarget { get; set; }
        public bool RegionTargetSpecified { get; set; }
        public string[] ExactNegativeWords { get; set; }
        public bool ExactNegativeWordsSpecified { get; set; }
        public string[] NegativeWords { get; set; }
        public bool NegativeWordsSpecified { get; set; }
        public bool Pause { get; set; }
        public bool PauseSpecified { get; set; }
        public string[] ExcludeIp { get; set; }
        public bool ExcludeIpSpecified { get; set; }
        public int ShowProb { get; set; }
        public bool ShowProbSpecified { get; set; }
        public int PauseStatus { get; set; }
        public double PcPriceRatio { get; set; }
        public bool PcPriceRatioSpecified { get; set; }
        public int BidPrefer { get; set; }
        public bool BidPreferSpecified { get; set; }
        public int Status { get; set; }
        public bool StatusSpecified { get; set; }
        public int AdType { get; set; }
        public bool AdTypeSpecified { get; set; }
        /// <summary>
        /// StartDate and EndDate default to DateTime.MinValue, so an unset date is MinValue rather
        /// than null, and only the Specified flags tell a real date from that default.
        /// </summary>
        public DateTime StartDate { get; set; }
        public bool StartDateSpecified { get; set; }
        public DateTime EndDate { get; set; }
        public bool EndDateSpecified { get; set; }
        public int PlanLine { get; set; }
        public string BudgetOfflineTime { get; set; }
    }
    public partial class SEPlan
    {
    }
}
namespace SEAPICommons.common.Entity
{
    public partial class SEStatus
    {
    }
    public partial class SESublinkInfo
    {
    }
    /// <summary>
    /// A sublink group tied to an ad group. SublinkInfos starts null, and AuditStatus and SysStatus
    /// are strings, unlike the int Status on the other types here.
    /// </summary>
    public class SESublinkType
    {
        public long AdgroupId { get; set; }
        public string AuditStatus { get; set; }
        public bool Pause { get; set; }
        public bool PauseSpecified { get; set; }
        public long SublinkId { get; set; }
        public SESublinkInfo[] SublinkInfos { get; set; }
        public string SysStatus { get; set; }
    }
    /// <summary>
    /// An advanced style. Its title, three descriptions, URLs, image, phone number and pause state
    /// each have their own Is...Specified flag, while AdgroupId, AdvancedCssId and Status have
    /// none.
    /// </summary>
    public class SEAdvancedCssType
    {
        public long AdgroupId { get; set; }
        public long AdvancedCssId { get; set; }
        public string Description1 { get; set; }
        public string Description2 { get; set; }
        public string Description3 { get; set; }
        public string DestinationUrl { get; set; }
        public string DisplayUrl { get; set; }
        public string Img { get; set; }
        public bool IsDescription1Specified { get; set; }
        public bool IsDescription2Specified { get; set; }
        public bool IsDescription3Specified { get; set; }
        public bool IsDestinationUrlSpecified { get; set; }
        public bool IsDisplayUrlSpecified { get; set; }
        public bool IsImgSpecified { get; set; }
        public bool IsPauseSpecified { get; set; }
        public bool IsPhoneNumberSpecified { get; set; }
        public bool IsTitleSpecified { get; set; }
        public bool Pause { get; set; }
        public string PhoneNumber { get; set; }
        public int Status { get; set; }
        public string Title { get; set; }
    }
    /// <summary>
    /// Built like SEAdvancedCssType but adds three labels and a grid of sub-descriptions and
    /// sub-URLs. Each grid name ends in two digits from 1 to 3, giving nine of each, and every one
    /// has its own Is...Specified flag. Setting a value does not set its flag.
    /// </summary>
    public class SEAdvancedGoldenType
    {
        public long AdgroupId { get; set; }
        public long AdvancedGoldenId { get; set; }
        public string AndroidDownloadAddr { get; set; }
        public string Description { get; set; }
        public string DestinationUrl { get; set; }
        public string DisplayUrl { get; set; }
        public string Img { get; set; }
        public string IosDownloadAddr { get; set; }
        public bool IsAndroidDownloadAddrSpecified { get; set; }
        public bool IsDescriptionSpecified { get; set; }
        public bool IsDestinationUrlSpecified { get; set; }
        public bool IsDisplayUrlSpecified { get; set; }
        public bool IsImgSpecified { get; set; }
        public bool IsIosDownloadAddrSpecified { get; set; }
        public bool IsLabel1Specified { get; set; }
        public bool IsLabel2Specified { get; set; }
        public bool IsLabel3Specified { get; set; }
        public bool IsPauseSpecified { get; set; }
        public bool IsPhoneNumberSpecified { get; set; }
        public bool IsSubdescription11Specified { get; set; }
        public bool IsSubdescription12Specified { get; set; }
        public bool IsSubdescription13Specified { get; set; }
        public bool IsSubdescription21Specified { get; set; }
        public bool IsSubdescription22Specified { get; set; }
        public bool IsSubdescription23Specified { get; set; }
        public bool IsSubdescription31Specified { get; set; }
        public bool IsSubdescription32Specified { get; set; }
        public bool IsSubdescription33Specified { get; set; }
        public bool IsSubdestinationUrl11Specified { get; set; }
        public bool IsSubdestinationUrl12Specified { get; set; }
        public bool IsSubdestinationUrl13Specified { get; set; }
        public bool IsSubdestinationUrl21Specified { get; set; }
        public bool IsSubdestinationUrl22Specified { get; set; }
        public bool IsSubdestinationUrl23Specified { get; set; }
        public bool IsSubdestinationUrl31Specified { get; set; }
        public bool IsSubdestinationUrl32Specified { get; set; }
        public bool IsSubdestinationUrl33Specified { get; set; }
        public bool IsTitleSpecified { get; set; }
        public string Label1 { get; set; }
        public string Label2 { get; set; }
        public string Label3 { get; set; }
        public bool Pause { get; set; }
        public string PhoneNumber { get; set; }
        public int Status { get; set; }
        public string Subdescription11 { get; set; }
        public string Subdescription12 { get; set; }
        public string Subdescription13 { get; set; }
        public string Subdescription21 { get; set; }
        public string Subdescription22 { get; set; }
        public string Subdescription23 { get; set; }
        public string Subdescription31 { get; set; }
        public string Subdescription32 { get; set; }
        public string Subdescription33 { get; set; }
        public string SubdestinationUrl11 { get; set; }
        public string SubdestinationUrl12 { get; set; }
        public string SubdestinationUrl13 { get; set; }
        public string SubdestinationUrl21 { get; set; }
        public string SubdestinationUrl22 { get; set; }
        public string SubdestinationUrl23 { get; set; }
        public string SubdestinationUrl31 { get; set; }
        public string SubdestinationUrl32 { get; set; }
        public string SubdestinationUrl33 { get; set; }
        public string Title { get; set; }
    }
    /// <summary>
    /// Has two sub-descriptions and two sub-description URLs, each with its own flag, and the same
    /// AdgroupId and Status layout as the other advanced types.
    /// </summary>
    public class SEAdvancedImgLinkType
    {
        public long AdgroupId { get; set; }
        public long AdvancedImgLinkId { get; set; }
        public string Description { get; set; }
        public string DestinationUrl { get; set; }
        public string DisplayUrl { get; set; }
        public string Img { get; set; }
        public bool IsDescriptionSpecified { get; set; }
        public bool IsDestinationUrlSpecified { get; set; }
        public bool IsDisplayUrlSpecified { get; set; }
        public bool IsImgSpecified { get; set; }
        public bool IsPauseSpecified { get; set; }
        public bool IsSubDescription1Specified { get; set; }
        public bool IsSubDescription2Specified { get; set; }
        public bool IsSubDescriptionUrl1Specified { get; set; }
        public bool IsSubDescriptionUrl2Specified { get; set; }
        public bool IsTitleSpecified { get; set; }
        public bool Pause { get; set; }
        public int Status { get; set; }
        public string SubDescription1 { get; set; }
        public string SubDescription2 { get; set; }
        public string SubDescriptionUrl1 { get; set; }
        public string SubDescriptionUrl2 { get; set; }
        public string Title { get; set; }
    }
    /// <summary>
    /// ImgUrl and AppName come last and, unlike AndroidAppName and AndroidChannelName above, have
    /// no Is...Specified flag.
    /// </summary>
    public class SEAdvancedAndroidAppType
    {
        public long AdgroupId { get; set; }
        public long AdvancedAppId { get; set; }
        public string AndroidAppName { get; set; }
        public string AndroidChannelName { get; set; }
        public string AndroidDownloadUrl { get; set; }
        public string Description { get; set; }
        public string DestinationUrl { get; set; }
        public string DisplayUrl { get; set; }
        public bool IsAndroidAppNameSpecified { get; set; }
        public bool IsAndroidChannelNameSpecified { get; set; }
        public bool IsDescriptionSpecified { get; set; }
        public bool IsDestinationUrlSpecified { get; set; }
        public bool IsDisplayUrlSpecified { get; set; }
        public bool IsPauseSpecified { get; set; }
        public bool IsTitleSpecified { get; set; }
        public bool Pause { get; set; }
        public int Status { get; set; }
        public string Title { get; set; }
        public string ImgUrl { get; set; }
        public string AppName { get; set; }
    }
    /// <summary>
    /// Shares the AdvancedAppId member name with SEAdvancedAndroidAppType, but identifies the app
    /// by the long IosAppId rather than by name and channel. It likewise leaves ImgUrl and AppName
    /// without flags.
    /// </summary>
    public class SEAdvancedIosAppType
    {
        public long AdgroupId { get; set; }
        public long AdvancedAppId { get; set; }
        public string Description { get; set; }
        public string DestinationUrl { get; set; }
        public string DisplayUrl { get; set; }
        public long IosAppId { get; set; }
        public string IosDownloadUrl { get; set; }
        public bool IsDescriptionSpecified { get; set; }
        public bool IsDestinationUrlSpecified { get; set; }
        public bool IsDisplayUrlSpecified { get; set; }
        public bool IsIosAppIdSpecified { get; set; }
        public bool IsPauseSpecified { get; set; }
        public bool IsTitleSpecified { get; set; }
        public bool Pause { get; set; }
        public int Status { get; set; }
        public string Title { get; set; }
        public string ImgUrl { get; set; }
        public string AppName { get; set; }
    }
    /// <summary>
    /// ChannelPackages starts null, so an app with no channels may carry null or an empty array,
    /// and both need handling.
    /// </summary>
    public class AndroidApp
    {
        public string AppLogo { get; set; }
        public string AppName { get; set; }
        public ChannelPackage[] ChannelPackages { get; set; }
        public long AppId { get; set; }
    }
    /// <summary>
    /// Has a single DownloadUrl, where AndroidApp has one ChannelDownUrl per ChannelPackage.
    /// </summary>
    public class IosApp
    {
        public long AppId { get; set; }
        public string AppLogo { get; set; }
        public string AppName { get; set; }
        public string DownloadUrl { get; set; }
    }
    public class ChannelPackage
    {
        public string ChannelDetail { get; set; }
        public string ChannelDownUrl { get; set; }
        public string ChannelName { get; set; }
        public long ChannelId { get; set; }
    }
    /// <summary>
    /// Neither this class nor GroupAdvancedImgLink below is partial or declares members, so both
    /// are complete as written and hold nothing beyond what Object gives.
    /// </summary>
    public class GroupAdvancedGolden
    {
    }
    public class GroupAdvancedImgLink
    {
    }
    /// <summary>
    /// Holds the quality values as strings, the other side of the int conversion noted on
    /// SEKeywordBaiduV2.
    /// </summary>
    public class SeKeywordQuality
    {
        public long Id { get; set; }
        public string MobileQuality { get; set; }
        public long PlanId { get; set; }
        public string Quality { get; set; }
        public long UnitId { get; set; }
    }
    /// <summary>
    /// FolderId here and SEMonitor.FolderId on each element are separate values, and nothing keeps
    /// them equal.
    /// </summary>
    public class SEFolderMonitor
    {
        public long FolderId { get; set; }
        public SEMonitor[] Monitors { get; set; }
    }
    /// <summary>
    /// Three longs, all 0 until set; KeywordId has the same type as SEKeywordBaiduV2.KeywordId.
    /// </summary>
    public class SEKeywordMonitor
    {
        public long KeywordId { get; set; }
        public long MonitorId { get; set; }
        public long FolderId { get; set; }
    }
    /// <summary>
    /// The element type of GetAdgroupByseedWordResponse.AutoAdGroupResult; Keywords starts null.
    /// </summary>
    public class SEAutoAdGroupResult
    {
        public long AdgroupID { get; set; }
        public string AdGroupName { get; set; }
        public bool IsNewAgroup { get; set; }
        public string[] Keywords { get; set; }
    }
    public partial class SERtItem
    {
        public SERtRelation[] RtRelation { get; set; }
    }
    public partial class SERtRelation
    {
        /// <summary>
        /// The only member this file adds to SERtRelation.
        /// </summary>
        public bool FcUnitIdSpecified { get; set; }
    }
}
namespace SEAPICommons.commmon.Entity.baiduV4
{
    public class SegmentType
    {
    }
}
namespace SEAPICommons.API.shenma
{
    /// <summary>
    /// A failure entry with a numeric code and two texts. The lower-case member names are kept as
    /// they are, which matters to any serializer that matches names by case.
    /// </summary>
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string content { get; set; }
    }
}
namespace SEAPICommons.API.baiduV3
{
    /// <summary>
    /// AutoAdGroupResult starts null, so a reply that carries no groups can hold null rather than
    /// an empty array; Code, Message, Rquota and Sessionid sit beside it.
    /// </summary>
    public class GetAdgroupByseedWordResponse
    {
        public SEAutoAdGroupResult[] AutoAdGroupResult { get; set; }
        public AGSTATUS Code { get; set; }
        public string Message { get; set; }
        public int Rquota { get; set; }
        public long Sessionid { get; set; }
    }
}

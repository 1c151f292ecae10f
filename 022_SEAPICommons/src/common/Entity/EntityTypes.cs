// Entity types of SEAPICommons.common.Entity that the services and their callers use
// (written from the callers; the originals are not in the repository).
using System;
using System.Collections.Generic;

namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// Result status of an operation. The engines' response headers carry 0 = success,
    /// 1 = partial success, 2 = failure; the callers spell these several ways, so the names of
    /// one status share its value.
    /// </summary>
    public enum AGSTATUS
    {
        /// <summary>
        /// Several names share each value. ToString and Enum.GetName therefore return one of the
        /// aliases, not necessarily the one written. A switch also cannot list two aliases of one
        /// value as separate cases.
        /// </summary>
        SUCESS = 0,
        SUCCESS = 0,
        AG_SUCCESS = 0,
        AGSUCCEED = 0,
        SUCCEED = 0,
        Success = 0,
        OK = 0,
        /// <summary>
        /// Partial outcomes share 1, so PARTIAL_FAIL and PART_SUCCESS compare equal.
        /// </summary>
        PARTIAL_FAIL = 1,
        PART_SUCCESS = 1,
        PARTIAL = 1,
        PARTIAL_SUCCEED = 1,
        PartialSuccess = 1,
        PartialFailure = 1,
        /// <summary>
        /// All failure spellings share 2, the failure code of the engines' headers.
        /// </summary>
        FAIL = 2,
        FAILURE = 2,
        Failure = 2,
        ERROR = 2,
        /// <summary>
        /// PENDING through DATAERROR have one name each; their values 3 to 6 lie above the header's
        /// 0 to 2.
        /// </summary>
        PENDING = 3,
        PROCESS = 4,
        AUTHFAILD = 5,
        DATAERROR = 6
    }

    /// <summary>One failed item of an operation.</summary>
    public partial class OperFailure
    {
        /// <summary>The engine's code: an int for most engines, a string for Google.</summary>
        public object FailureCode { get; set; }
        /// <summary>
        /// Text that goes with FailureCode, held per failed item.
        /// </summary>
        public string FailureMessage { get; set; }
        /// <summary>
        /// Typed object so any engine's item type can be attached.
        /// </summary>
        public object FailureObj { get; set; }
        /// <summary>
        /// An int index. GoogleAPIInfoService.GetFailurePosition yields such an index from an
        /// AdWords field path, or -1 when the path has no bracket.
        /// </summary>
        public int FailurePosition { get; set; }
    }

    /// <summary>
    /// A plain list with no added members. Each OperResult creates its own.
    /// </summary>
    public class OperFailureCollection : List<OperFailure>
    {
    }

    /// <summary>
    /// The numbers are explicit: PC is 0 and MOBILE is 1.
    /// </summary>
    public enum DEVICE_TYPE { PC = 0, MOBILE = 1 }

    /// <summary>
    /// The values are implicit: Active 0, Paused 1, UnActive 2, Rejected 3.
    /// </summary>
    public enum ObjectStatus { Active, Paused, UnActive, Rejected }

    /// <summary>The idType of a Baidu V4 ad-group query: ad group ids (5) or campaign ids (3).</summary>
    public enum IDTYPE { ID = 5, CAMPAIGNFID = 3 }

    public partial class SEStatus
    {
        public long Id { get; set; }
        /// <summary>
        /// A plain int, with no enum tying it to ObjectStatus or AGSTATUS.
        /// </summary>
        public int Status { get; set; }
    }

    public partial class SESublinkInfo
    {
        public string Description { get; set; }
        public string DestinationUrl { get; set; }
    }

    public partial class SECategory
    {
        public int CategoryId { get; set; }
        public string Name { get; set; }
        public int ParentId { get; set; }
    }

    public partial class SERegion
    {
        public int RegionId { get; set; }
        public string Name { get; set; }
        public int ParentId { get; set; }
        /// <summary>
        /// Type is a plain int; SERegionItem carries the same RegionId and Type pair.
        /// </summary>
        public int Type { get; set; }
    }

    public partial class SEExcludeIp
    {
        /// <summary>
        /// Spelled UnitId here but UnitID in the other unit-config types, so code that matches
        /// properties by name must use each type's own spelling.
        /// </summary>
        public long UnitId { get; set; }
        public string[] ExcludeIp { get; set; }
    }

    public partial class SEExcludeSite
    {
        /// <summary>
        /// Spelled UnitID, unlike SEExcludeIp.UnitId.
        /// </summary>
        public long UnitID { get; set; }
        public string[] ExcludeSite { get; set; }
    }

    public partial class SERegionItem
    {
        public int RegionId { get; set; }
        public int Type { get; set; }
    }

    public partial class SERegionConfig
    {
        public long UnitID { get; set; }
        public bool AllRegion { get; set; }
        /// <summary>
        /// Each SERegionItem carries a RegionId and a Type, the same pair that SERegion holds.
        /// </summary>
        public SERegionItem[] SeRegionItem { get; set; }
    }

    public partial class SESiteConfig
    {
        public long UnitID { get; set; }
        public bool AllSite { get; set; }
        public string[] SiteList { get; set; }
        /// <summary>
        /// Sites are listed as strings and categories as int ids, like SECategory.CategoryId.
        /// </summary>
        public int[] CategoryList { get; set; }
    }

    public partial class SESiteUrlItem
    {
        public string SiteUrl { get; set; }
        public string TargetUrl { get; set; }
    }

    public partial class SESiteUrl
    {
        public long UnitID { get; set; }
        /// <summary>
        /// Each SESiteUrlItem pairs a SiteUrl with a TargetUrl for this one unit.
        /// </summary>
        public SESiteUrlItem[] SiteUrlItem { get; set; }
    }

    public partial class SEQtItem
    {
        public int AliveDays { get; set; }
        public string[] QtWordList { get; set; }
    }

    public partial class SERtRelation
    {
        public long FcPlanId { get; set; }
        public string FcPlanName { get; set; }
        public long FcUnitId { get; set; }
        public string FcUnitName { get; set; }
        public int RelationType { get; set; }
    }

    public partial class SERtItem
    {
        public int AliveDays { get; set; }
        /// <summary>
        /// Each relation names a plan and a unit by both id and name.
        /// </summary>
        public SERtRelation[] RtRelationList { get; set; }
    }

    public partial class SEVtItem
    {
        public long[] RelatedPeopleIds { get; set; }
        public long[] UnRelatePeopleIds { get; set; }
    }

    public partial class SETargetInfo
    {
        public long UnitID { get; set; }
        /// <summary>
        /// A plain int; the three item objects below sit side by side on one SETargetInfo.
        /// </summary>
        public int TargetType { get; set; }
        public SEQtItem QtItem { get; set; }
        public SERtItem RtItem { get; set; }
        public SEVtItem VtItem { get; set; }
    }

    public partial class SETradePrice
    {
        public int TradeId { get; set; }
        /// <summary>
        /// A binary double, so amounts such as 0.1 are not held exactly.
        /// </summary>
        public double Price { get; set; }
    }

    public partial class SESitePrice
    {
        public string Site { get; set; }
        public double Price { get; set; }
    }

    public partial class SETradeSitePrice
    {
        public long UnitID { get; set; }
        public SETradePrice[] TradePrice { get; set; }
        /// <summary>
        /// Trade and site prices are kept in two separate arrays on one unit.
        /// </summary>
        public SESitePrice[] SitePrice { get; set; }
    }
}

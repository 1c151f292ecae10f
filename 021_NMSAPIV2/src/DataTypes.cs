// Data types and proxies of Baidu's NMS v2 SOAP API that the generated files of this part lack, written from their callers in 022 (wsdl.exe style; the WSDL is not here).
namespace NMSAPIV2.AdService {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class AdType {
        /// <summary>
        /// Each member is written as an unqualified child element, with no namespace, even though
        /// the type itself is in the nms v2 namespace; the same Form setting repeats on every
        /// member of the nms types in this document, so the server must expect unqualified children
        /// throughout.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long adId { get; set; }
        /// <summary>
        /// XmlSerializer pairs a value member with a bool named after it plus Specified. adId is
        /// written only while adIdSpecified is true, and reading a reply sets the flag when the
        /// element is present. XmlIgnore keeps the flag itself out of the XML. For example, adId =
        /// 42 with adIdSpecified left false sends no adId element at all.
        /// </summary>
        [XmlIgnore] public bool adIdSpecified { get; set; }
        /// <summary>
        /// Like adId, an assigned groupId reaches the wire only after groupIdSpecified is set to
        /// true.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long groupId { get; set; }
        [XmlIgnore] public bool groupIdSpecified { get; set; }
        /// <summary>
        /// Reference members such as title and the URL strings below are omitted from the XML while
        /// null, so they need no Specified flag.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string title { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string description1 { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string description2 { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string destinationUrl { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string displayUrl { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string appDestinationUrl { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string appDisplayUrl { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string imageUrl { get; set; }
        /// <summary>
        /// A byte array is written as base64 text inside a single imageData element and decoded
        /// back to bytes on read.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public byte[] imageData { get; set; }
        /// <summary>
        /// width and height each have a Specified flag, so a width of 0 that was never flagged is
        /// not sent at all.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int width { get; set; }
        [XmlIgnore] public bool widthSpecified { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int height { get; set; }
        [XmlIgnore] public bool heightSpecified { get; set; }
        /// <summary>
        /// type also has a flag of its own, typeSpecified, just below.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int type { get; set; }
        [XmlIgnore] public bool typeSpecified { get; set; }
        /// <summary>
        /// status has no Specified partner, so it is always written, as 0 if never assigned;
        /// localId below behaves the same way.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int status { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long localId { get; set; }
    }

}

namespace NMSAPIV2.AdService {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// SOAP header in the common v2 namespace. Its members have no Form setting, unlike the nms
        /// types, so they are written and read as elements qualified with that namespace. It is
        /// filled from the response when a proxy method names it with Direction Out.
        /// </summary>
        public string desc { get; set; }
        /// <summary>
        /// status, quota and rquota are plain ints; with no Specified flag they read as 0 when a
        /// reply leaves the element out.
        /// </summary>
        public int status { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        /// <summary>
        /// XmlElement on an array flattens it: each Failure is its own failures element directly
        /// inside the header, with no wrapping list element.
        /// </summary>
        [XmlElement("failures")] public Failure[] failures { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    public partial class Failure {
        /// <summary>
        /// Entry read from one failures element of ResHeader; code is an int and position and
        /// content are kept as plain strings with no parsing here.
        /// </summary>
        public int code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }

}

namespace NMSAPIV2.GroupConfigService {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class TargetInfoType {
        /// <summary>
        /// groupId and type have no Specified flag and are always written; the three item members
        /// below are objects, and each one left null is omitted from the XML.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long groupId { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int type { get; set; }
        /// <summary>
        /// Only the item members that are set appear inside the TargetInfoType element on the wire.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public KtItemType ktItem { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public RtItemType rtItem { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public VtItemType vtItem { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class KtItemType {
        /// <summary>
        /// Flattened array: each KeywordType becomes its own ktWordList element with no wrapper;
        /// aliveDays is always written.
        /// </summary>
        [XmlElement("ktWordList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public KeywordType[] ktWordList { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int aliveDays { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class RtItemType {
        /// <summary>
        /// Same flattening as ktWordList: each RtRelationType becomes its own rtRelationList
        /// element.
        /// </summary>
        [XmlElement("rtRelationList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public RtRelationType[] rtRelationList { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int aliveDays { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class RtRelationType {
        /// <summary>
        /// fcPlanId and relationType are always written, 0 if unset, while fcUnitId depends on its
        /// flag below.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long fcPlanId { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string fcPlanName { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long fcUnitId { get; set; }
        /// <summary>
        /// With fcUnitIdSpecified false the relation is sent with no fcUnitId element, while
        /// fcPlanId is still sent.
        /// </summary>
        [XmlIgnore] public bool fcUnitIdSpecified { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string fcUnitName { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int relationType { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class VtItemType {
        /// <summary>
        /// Two flattened long arrays: each id becomes its own element, and an array left null
        /// writes nothing.
        /// </summary>
        [XmlElement("relatedPeopleIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long[] relatedPeopleIds { get; set; }
        [XmlElement("unRelatePeopleIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long[] unRelatePeopleIds { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class KeywordType {
        /// <summary>
        /// keyword is omitted while null; pattern is an int with no flag and is always written.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string keyword { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int pattern { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class TradeSitePriceType {
        /// <summary>
        /// Two flattened lists side by side, tradePriceList and sitePriceList; either may be null
        /// and is then left out.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long groupId { get; set; }
        [XmlElement("tradePriceList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public TradePriceType[] tradePriceList { get; set; }
        [XmlElement("sitePriceList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public SitePriceType[] sitePriceList { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class TradePriceType {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int tradeId { get; set; }
        /// <summary>
        /// price here is a double, while GroupType.price is an int with its own Specified flag, so
        /// moving a value between them needs a conversion.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double price { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class SitePriceType {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string site { get; set; }
        /// <summary>
        /// Also a double, written in the serializer's invariant number format regardless of the
        /// machine's culture.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double price { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class SiteUrlType {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long groupId { get; set; }
        /// <summary>
        /// siteUrlList is flattened into repeated elements, each pairing a siteUrl with a targetUrl
        /// string.
        /// </summary>
        [XmlElement("siteUrlList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public SiteUrlItemType[] siteUrlList { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class SiteUrlItemType {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string siteUrl { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string targetUrl { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class SiteConfigType {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long groupId { get; set; }
        /// <summary>
        /// allSite is a bool with no Specified flag, so false is written explicitly rather than
        /// left out.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public bool allSite { get; set; }
        /// <summary>
        /// siteList strings and categoryList ints are each written as repeated elements, one per
        /// value, with no wrapper.
        /// </summary>
        [XmlElement("siteList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string[] siteList { get; set; }
        [XmlElement("categoryList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int[] categoryList { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class RegionConfigType {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long groupId { get; set; }
        /// <summary>
        /// allRegion behaves like allSite: it is always written, false included.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public bool allRegion { get; set; }
        /// <summary>
        /// Each RegionItemType becomes its own regionList element; regionId and type inside it are
        /// always written.
        /// </summary>
        [XmlElement("regionList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public RegionItemType[] regionList { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class RegionItemType {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int regionId { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int type { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class ExcludeIpType {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long groupId { get; set; }
        /// <summary>
        /// Each address string becomes its own excludeIp element directly under the ExcludeIpType
        /// element.
        /// </summary>
        [XmlElement("excludeIp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string[] excludeIp { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class ExcludeSiteType {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long groupId { get; set; }
        /// <summary>
        /// Same flattening for excludeSite: one element per string, none when the array is null.
        /// </summary>
        [XmlElement("excludeSite", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string[] excludeSite { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class WordType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class InterestInfoType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class PackInfoType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class PriceType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class ExcludeKeywordType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class ExcludePeopleType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupSiteType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupTradeType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupKeywordItemType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupExcludeAppType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupRtItemType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupVtItemType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupRegionType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupExcludeIpType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupExcludeSiteType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupInterestInfoType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupPackItemType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupExcludeKeywordType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupExcludePeopleType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupTradePriceType {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupSitePriceType {
    }

}

namespace NMSAPIV2.GroupConfigService {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// Request header in the common v2 namespace; string members left null are omitted from it.
        /// This copy is a distinct CLR type from the same-named headers in the other service
        /// namespaces, so an instance cannot be assigned across proxies; copy its fields instead.
        /// </summary>
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        /// <summary>
        /// accessToken and clientId sit beside username, password and token as plain strings;
        /// nothing in this type checks which of them are set.
        /// </summary>
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// Response header copy for the GroupConfigService namespace, with the same shape as the
        /// AdService one but a separate type.
        /// </summary>
        public string desc { get; set; }
        public int status { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        /// <summary>
        /// Flattened like the other failures arrays: one failures element per Failure.
        /// </summary>
        [XmlElement("failures")] public Failure[] failures { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    public partial class Failure {
        /// <summary>
        /// Failure copy whose namespace matches this ResHeader, so it deserializes inside it.
        /// </summary>
        public int code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }

}

namespace NMSAPIV2.AccountService {
    using System.Xml.Serialization;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AccountServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class AccountService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Input header: a SoapHeader attribute with the default direction serializes this value
        /// into the request of each annotated method.
        /// </summary>
        public AuthHeader AuthHeaderValue { get; set; }
        /// <summary>
        /// Output header: replaced by the header parsed from each response of the annotated
        /// methods, so read it after a call returns and before the next call overwrites it.
        /// </summary>
        public ResHeader ResHeaderValue { get; set; }
        /// <summary>
        /// The endpoint comes from the application setting NMSAPIV2_AccountService_AccountService;
        /// assigning Url afterwards overrides it for this instance only.
        /// </summary>
        public AccountService() { this.Url = global::NMSAPIV2.Properties.Settings.Default.NMSAPIV2_AccountService_AccountService; }
        /// <summary>
        /// Runs for each outgoing request, so the UUID HTTP header reflects
        /// AuthHeaderValue.clientId at call time. For example, clientId "abc" adds UUID: abc, while
        /// a null header or null clientId sends the request without any UUID header.
        /// </summary>
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.WebRequest webRequest = base.GetWebRequest(uri);
            if (this.AuthHeaderValue != null && this.AuthHeaderValue.clientId != null) webRequest.Headers.Add("UUID", this.AuthHeaderValue.clientId);
            return webRequest;
        }
        /// <summary>
        /// The first SoapHeader attribute sends AuthHeaderValue with the request and the second,
        /// with Direction Out, fills ResHeaderValue from the response; the SOAPAction and the
        /// getAccountInfoRequest and getAccountInfoResponse wrapper names must match the server
        /// exactly.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AccountService/getAccountInfo", RequestElementName="getAccountInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getAccountInfoResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getAccountInfoReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public AccountInfoType getAccountInfo() {
            // No body arguments are sent, so the request body is an empty getAccountInfoRequest
            // element and only the headers carry data; a SOAP fault from the server surfaces as a
            // SoapException thrown by Invoke.
            object[] results = this.Invoke("getAccountInfo", new object[] {  });
            // results[0] is the deserialized getAccountInfoReturn element, cast to
            // AccountInfoType.
            return (AccountInfoType)results[0];
        }
    }


    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class AccountInfoType {
        /// <summary>
        /// userid is a long and balance a double; neither has a flag, so both read as 0 when a
        /// reply leaves them out.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long userid { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string username { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double balance { get; set; }
    }

}

namespace NMSAPIV2.AccountService {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        /// <summary>
        /// clientId travels twice: inside this SOAP header, and as the UUID HTTP header that
        /// AccountService.GetWebRequest adds from it.
        /// </summary>
        public string clientId { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// AccountService's copy of the response header, filled into ResHeaderValue after each
        /// call.
        /// </summary>
        public string desc { get; set; }
        public int status { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    public partial class Failure {
        public int code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }

}

namespace NMSAPIV2.CodeService {
    using System.Xml.Serialization;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CodeServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class CodeService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Header input for CodeService calls; its type is the CodeService copy of AuthHeader
        /// below.
        /// </summary>
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        /// <summary>
        /// Endpoint read at construction from the NMSAPIV2_CodeService_CodeService setting.
        /// </summary>
        public CodeService() { this.Url = global::NMSAPIV2.Properties.Settings.Default.NMSAPIV2_CodeService_CodeService; }
        /// <summary>
        /// Same UUID header logic as AccountService.GetWebRequest; each proxy has its own copy, so
        /// changing one leaves the others as they are.
        /// </summary>
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.WebRequest webRequest = base.GetWebRequest(uri);
            if (this.AuthHeaderValue != null && this.AuthHeaderValue.clientId != null) webRequest.Headers.Add("UUID", this.AuthHeaderValue.clientId);
            return webRequest;
        }
        /// <summary>
        /// Same header pair as the other operations; getAllCategory sends no arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/CodeService/getAllCategory", RequestElementName="getAllCategoryRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getAllCategoryResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getAllCategoryReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public CategoryType[] getAllCategory() {
            // The return attribute names no item element, so each CategoryType arrives as a
            // repeated getAllCategoryReturn element and results[0] holds the whole array.
            object[] results = this.Invoke("getAllCategory", new object[] {  });
            return (CategoryType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/CodeService/getAllRegion", RequestElementName="getAllRegionRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getAllRegionResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getAllRegionReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public RegionType[] getAllRegion() {
            // Same flattening for regions: one getAllRegionReturn element per RegionType.
            object[] results = this.Invoke("getAllRegion", new object[] {  });
            return (RegionType[])results[0];
        }
    }


    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class CategoryType {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int categoryId { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string name { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int parentId { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class RegionType {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int regionId { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string name { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int parentId { get; set; }
        /// <summary>
        /// RegionType has CategoryType's three kinds of fields plus a type int, all always read,
        /// and 0 when absent.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int type { get; set; }
    }

}

namespace NMSAPIV2.CodeService {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        /// <summary>
        /// CodeService's own copy; its GetWebRequest reads clientId from this type for the UUID
        /// header.
        /// </summary>
        public string clientId { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// CodeService's response header copy, filled after getAllCategory and getAllRegion.
        /// </summary>
        public string desc { get; set; }
        public int status { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    public partial class Failure {
        public int code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }

}

namespace NMSAPIV2.GroupService {
    using System.Xml.Serialization;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GroupServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Request header for GroupService calls, sent with each of the four operations below.
        /// </summary>
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        /// <summary>
        /// Endpoint read at construction from the NMSAPIV2_GroupService_GroupService setting.
        /// </summary>
        public GroupService() { this.Url = global::NMSAPIV2.Properties.Settings.Default.NMSAPIV2_GroupService_GroupService; }
        /// <summary>
        /// Adds the UUID HTTP header from AuthHeaderValue.clientId when both are non-null, as in
        /// the other proxies.
        /// </summary>
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.WebRequest webRequest = base.GetWebRequest(uri);
            if (this.AuthHeaderValue != null && this.AuthHeaderValue.clientId != null) webRequest.Headers.Add("UUID", this.AuthHeaderValue.clientId);
            return webRequest;
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupService/getGroupByGroupId", RequestElementName="getGroupByGroupIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getGroupByGroupIdResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getGroupByGroupIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public GroupType[] getGroupByGroupId([XmlElement("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            // groupIds goes out as one groupIds element per id, flattened by the XmlElement on the
            // parameter.
            object[] results = this.Invoke("getGroupByGroupId", new object[] { groupIds });
            // The reply's getGroupByGroupIdReturn elements become the GroupType array in
            // results[0].
            return (GroupType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupService/getGroupIdByCampaignId", RequestElementName="getGroupIdByCampaignIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getGroupIdByCampaignIdResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getGroupIdByCampaignIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long[] getGroupIdByCampaignId([XmlElement("campaignId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long campaignId) {
            // campaignId is a single long and is always written.
            object[] results = this.Invoke("getGroupIdByCampaignId", new object[] { campaignId });
            // results[0] is cast to long[], the ids in the getGroupIdByCampaignIdReturn elements.
            return (long[])results[0];
        }
        /// <summary>
        /// groupTypes is a ref parameter, so it goes out in the request and is read back from the
        /// response under the same element name.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupService/addGroup", RequestElementName="addGroupRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="addGroupResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addGroup([XmlElement("groupTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref GroupType[] groupTypes) {
            // Invoke returns the out and ref values in parameter order; the only one here is
            // groupTypes.
            object[] results = this.Invoke("addGroup", new object[] { groupTypes });
            // The caller's variable is replaced with the array parsed from the response, not
            // updated in place, so an earlier reference to the sent array keeps the values as they
            // were sent.
            groupTypes = (GroupType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupService/updateGroup", RequestElementName="updateGroupRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="updateGroupResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateGroup([XmlElement("groupTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref GroupType[] groupTypes) {
            // Same ref round trip as addGroup: the array is serialized into updateGroupRequest.
            object[] results = this.Invoke("updateGroup", new object[] { groupTypes });
            // After the call the caller's groupTypes refers to the array read from
            // updateGroupResponse.
            groupTypes = (GroupType[])results[0];
        }
    }


    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupType {
        /// <summary>
        /// groupId is written only with groupIdSpecified true; with the flag false the group goes
        /// out with no groupId element.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long groupId { get; set; }
        [XmlIgnore] public bool groupIdSpecified { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long campaignId { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string groupName { get; set; }
        /// <summary>
        /// price is an int with priceSpecified; campaignId, status and type have no flag and are
        /// always written, 0 if unset.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int price { get; set; }
        [XmlIgnore] public bool priceSpecified { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int status { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int type { get; set; }
    }

}

namespace NMSAPIV2.GroupService {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        /// <summary>
        /// GroupService's own header copy; clientId also feeds the UUID HTTP header in
        /// GroupService.GetWebRequest.
        /// </summary>
        public string clientId { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// GroupService's response header copy, refreshed by each of its four operations.
        /// </summary>
        public string desc { get; set; }
        public int status { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    public partial class Failure {
        public int code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }

}

namespace NMSAPIV2.ReportService {
    using System.Xml.Serialization;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReportServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class ReportService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Request header for ReportService calls; set it before getReportId and keep it for the
        /// follow-up calls.
        /// </summary>
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        /// <summary>
        /// Endpoint read at construction from the NMSAPIV2_ReportService_ReportService setting.
        /// </summary>
        public ReportService() { this.Url = global::NMSAPIV2.Properties.Settings.Default.NMSAPIV2_ReportService_ReportService; }
        /// <summary>
        /// Adds the same per-request UUID HTTP header as the other proxies.
        /// </summary>
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.WebRequest webRequest = base.GetWebRequest(uri);
            if (this.AuthHeaderValue != null && this.AuthHeaderValue.clientId != null) webRequest.Headers.Add("UUID", this.AuthHeaderValue.clientId);
            return webRequest;
        }
        /// <summary>
        /// Usual header pair; the request body is a single reportRequestType element.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ReportService/getReportId", RequestElementName="getReportIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getReportIdResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getReportIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string getReportId([XmlElement("reportRequestType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ReportRequestType reportRequestType) {
            // The whole ReportRequestType goes out as one element; results[0] is read back as the
            // report id string.
            object[] results = this.Invoke("getReportId", new object[] { reportRequestType });
            return (string)results[0];
        }
        /// <summary>
        /// isGenerated and isTryLater are ref parameters, so their current values are sent in the
        /// request as well as read back from the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ReportService/getReportState", RequestElementName="getReportStateRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getReportStateResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getReportState([XmlElement("reportId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string reportId, [XmlElement("isGenerated", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref int isGenerated, [XmlElement("isTryLater", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref bool isTryLater) {
            // The array order reportId, isGenerated, isTryLater must match the parameter order,
            // since Invoke serializes the values by position.
            object[] results = this.Invoke("getReportState", new object[] { reportId, isGenerated, isTryLater });
            // results holds only the out and ref values, so index 0 is isGenerated and index 1 is
            // isTryLater; the void return adds no entry before them.
            isGenerated = (int)results[0];
            isTryLater = (bool)results[1];
        }
        /// <summary>
        /// Usual header pair; a single reportId element is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ReportService/getReportFileUrl", RequestElementName="getReportFileUrlRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getReportFileUrlResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getReportFileUrlReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string getReportFileUrl([XmlElement("reportId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string reportId) {
            // reportId is sent as one element, and the reply's getReportFileUrlReturn string comes
            // back as results[0], returned as is.
            object[] results = this.Invoke("getReportFileUrl", new object[] { reportId });
            return (string)results[0];
        }
    }


    [System.SerializableAttribute()]
    [XmlType(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class ReportRequestType {
        /// <summary>
        /// startDate and endDate are written as xs:dateTime text, so their time of day and
        /// DateTimeKind change what is sent.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public System.DateTime startDate { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public System.DateTime endDate { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int format { get; set; }
        /// <summary>
        /// format, idOnly, reportType and statRange have no Specified flags and are always written,
        /// so unset ones go out as 0 or false.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public bool idOnly { get; set; }
        /// <summary>
        /// performanceData strings and statIds longs are flattened into repeated elements, and
        /// arrays left null are omitted.
        /// </summary>
        [XmlElement("performanceData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string[] performanceData { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int reportType { get; set; }
        [XmlElement("statIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long[] statIds { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int statRange { get; set; }
    }

}

namespace NMSAPIV2.ReportService {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// ReportService's own copy of the request header, a separate type from the GroupService
        /// one.
        /// </summary>
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// ReportService's response header copy, read after each of its three calls.
        /// </summary>
        public string desc { get; set; }
        public int status { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    public partial class Failure {
        /// <summary>
        /// Failure copy for the ReportService header, with the same four fields as the others.
        /// </summary>
        public int code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }

}

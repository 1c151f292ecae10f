// Stand-in for the generated SOAP client proxies of Baidu's ad API v3 ("sms v3"): only the services,
// methods and data types that 022_SEAPICommons calls. Each service URL is appSetting "BaiduAPIV3.<Service>".
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BaiduAPIV3.AccountServiceV3
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AccountServiceSOAP", Namespace="http://api.baidu.com/sem/sms/v3")]
    public partial class AccountService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public AccountService() { this.Url = global::BaiduAPIV3.Config.Url("AccountService"); }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/AccountService/getAccountInfo", RequestElementName="getAccountInfoRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getAccountInfoResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getAccountInfoReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public AccountInfoType getAccountInfo([XmlElement("accountFields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] accountFields, [XmlElement("opt", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int opt, [XmlElement("optSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool optSpecified) {
            object[] results = this.Invoke("getAccountInfo", new object[] { accountFields, opt, optSpecified });
            return (AccountInfoType)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/AccountService/updateAccountInfo", RequestElementName="updateAccountInfoRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="updateAccountInfoResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateAccountInfo([XmlElement("accountInfoType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref AccountInfoType accountInfoType, [XmlElement("opt", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int opt, [XmlElement("optSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool optSpecified) {
            object[] results = this.Invoke("updateAccountInfo", new object[] { accountInfoType, opt, optSpecified });
            accountInfoType = (AccountInfoType)results[0];
        }
    }

    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
        [XmlIgnore] public bool oprsSpecified { get; set; }
        [XmlIgnore] public bool oprtimeSpecified { get; set; }
        [XmlIgnore] public bool quotaSpecified { get; set; }
        [XmlIgnore] public bool rquotaSpecified { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    public class AccountInfoType
    {
        public double balance { get; set; }
        public double budget { get; set; }
        [XmlElement("budgetOfflineTime")] public OfflineTimeType[] budgetOfflineTime { get; set; }
        [XmlIgnore] public bool budgetSpecified { get; set; }
        public int budgetType { get; set; }
        [XmlIgnore] public bool budgetTypeSpecified { get; set; }
        public double cost { get; set; }
        [XmlElement("excludeIp")] public string[] excludeIp { get; set; }
        [XmlElement("excludeIps")] public string[] excludeIps { get; set; }
        [XmlElement("openDomains")] public string[] openDomains { get; set; }
        public double payment { get; set; }
        public string regDomain { get; set; }
        [XmlElement("regionTarget")] public int[] regionTarget { get; set; }
        [XmlElement("regions")] public int[] regions { get; set; }
        public long userid { get; set; }
        [XmlElement("weeklyBudget")] public double[] weeklyBudget { get; set; }
    }
    public class OptType
    {
    }
    public class OfflineTimeType
    {
        public int flag { get; set; }
        public System.DateTime time { get; set; }
    }
}
namespace BaiduAPIV3.AdgroupServiceV3
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AdgroupServiceSOAP", Namespace="http://api.baidu.com/sem/sms/v3")]
    public partial class AdgroupService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public AdgroupService() { this.Url = global::BaiduAPIV3.Config.Url("AdgroupService"); }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/AdgroupService/getAdgroupByAdgroupId", RequestElementName="getAdgroupByAdgroupIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getAdgroupByAdgroupIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getAdgroupByAdgroupIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public AdgroupType[] getAdgroupByAdgroupId([XmlElement("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds, [XmlElement("adgroupFields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int adgroupFields, [XmlElement("adgroupFieldsSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool adgroupFieldsSpecified) {
            object[] results = this.Invoke("getAdgroupByAdgroupId", new object[] { adgroupIds, adgroupFields, adgroupFieldsSpecified });
            return (AdgroupType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/AdgroupService/getAdgroupByCampaignId", RequestElementName="getAdgroupByCampaignIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getAdgroupByCampaignIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getAdgroupByCampaignIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public CampaignAdgroup[] getAdgroupByCampaignId([XmlElement("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds, [XmlElement("adgroupFields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int adgroupFields, [XmlElement("adgroupFieldsSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool adgroupFieldsSpecified) {
            object[] results = this.Invoke("getAdgroupByCampaignId", new object[] { campaignIds, adgroupFields, adgroupFieldsSpecified });
            return (CampaignAdgroup[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/AdgroupService/getAdgroupIdByCampaignId", RequestElementName="getAdgroupIdByCampaignIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getAdgroupIdByCampaignIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getAdgroupIdByCampaignIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public CampaignAdgroupId[] getAdgroupIdByCampaignId([XmlElement("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds) {
            object[] results = this.Invoke("getAdgroupIdByCampaignId", new object[] { campaignIds });
            return (CampaignAdgroupId[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/AdgroupService/addAdgroup", RequestElementName="addAdgroupRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="addAdgroupResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addAdgroup([XmlElement("adgroupTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref AdgroupType[] adgroupTypes, [XmlElement("adgroupFields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int adgroupFields, [XmlElement("adgroupFieldsSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool adgroupFieldsSpecified) {
            object[] results = this.Invoke("addAdgroup", new object[] { adgroupTypes, adgroupFields, adgroupFieldsSpecified });
            adgroupTypes = (AdgroupType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/AdgroupService/updateAdgroup", RequestElementName="updateAdgroupRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="updateAdgroupResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateAdgroup([XmlElement("adgroupTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref AdgroupType[] adgroupTypes, [XmlElement("adgroupFields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int adgroupFields, [XmlElement("adgroupFieldsSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool adgroupFieldsSpecified) {
            object[] results = this.Invoke("updateAdgroup", new object[] { adgroupTypes, adgroupFields, adgroupFieldsSpecified });
            adgroupTypes = (AdgroupType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/AdgroupService/deleteAdgroup", RequestElementName="deleteAdgroupRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="deleteAdgroupResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("deleteAdgroupReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string deleteAdgroup([XmlElement("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds) {
            object[] results = this.Invoke("deleteAdgroup", new object[] { adgroupIds });
            return (string)results[0];
        }
    }

    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
        [XmlIgnore] public bool oprsSpecified { get; set; }
        [XmlIgnore] public bool oprtimeSpecified { get; set; }
        [XmlIgnore] public bool quotaSpecified { get; set; }
        [XmlIgnore] public bool rquotaSpecified { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    public class AdgroupType
    {
        public long adgroupId { get; set; }
        [XmlIgnore] public bool adgroupIdSpecified { get; set; }
        public string adgroupName { get; set; }
        public long campaignId { get; set; }
        [XmlIgnore] public bool campaignIdSpecified { get; set; }
        [XmlElement("exactNegativeWords")] public string[] exactNegativeWords { get; set; }
        public double maxPrice { get; set; }
        [XmlIgnore] public bool maxPriceSpecified { get; set; }
        [XmlElement("negativeWords")] public string[] negativeWords { get; set; }
        public bool pause { get; set; }
        [XmlIgnore] public bool pauseSpecified { get; set; }
        public double priceRatio { get; set; }
        [XmlIgnore] public bool priceRatioSpecified { get; set; }
        public int status { get; set; }
    }
    public class OfflineReason
    {
    }
    public class CampaignAdgroup
    {
        public long campaignId { get; set; }
        [XmlElement("adgroupTypes")] public AdgroupType[] adgroupTypes { get; set; }
    }
    public class CampaignAdgroupId
    {
        public long campaignId { get; set; }
        [XmlElement("adgroupIds")] public long[] adgroupIds { get; set; }
    }
}
namespace BaiduAPIV3.BulkJobServiceV3
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BulkJobServiceSOAP", Namespace="http://api.baidu.com/sem/sms/v3")]
    public partial class BulkJobService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public BulkJobService() { this.Url = global::BaiduAPIV3.Config.Url("BulkJobService"); }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/BulkJobService/getAllObjects", RequestElementName="getAllObjectsRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getAllObjectsResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getAllObjectsReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string getAllObjects([XmlElement("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds, [XmlElement("includeQuality", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeQuality, [XmlElement("includeQualitySpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeQualitySpecified, [XmlElement("includeTemp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeTemp, [XmlElement("includeTempSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeTempSpecified, [XmlElement("format", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int format, [XmlElement("formatSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool formatSpecified, [XmlElement("accountFields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] accountFields, [XmlElement("version", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int version, [XmlElement("versionSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool versionSpecified, [XmlElement("fileType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int fileType, [XmlElement("fileTypeSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool fileTypeSpecified, [XmlElement("includeDeleted", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeDeleted, [XmlElement("includeDeletedSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeDeletedSpecified, [XmlElement("device", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [XmlElement("deviceSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool deviceSpecified, [XmlElement("platform", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int platform, [XmlElement("platformSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool platformSpecified) {
            object[] results = this.Invoke("getAllObjects", new object[] { campaignIds, includeQuality, includeQualitySpecified, includeTemp, includeTempSpecified, format, formatSpecified, accountFields, version, versionSpecified, fileType, fileTypeSpecified, includeDeleted, includeDeletedSpecified, device, deviceSpecified, platform, platformSpecified });
            return (string)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/BulkJobService/getFilePath", RequestElementName="getFilePathRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getFilePathResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getFilePathReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public FilePathType getFilePath([XmlElement("fileId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string fileId) {
            object[] results = this.Invoke("getFilePath", new object[] { fileId });
            return (FilePathType)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/BulkJobService/getFileState", RequestElementName="getFileStateRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getFileStateResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getFileState([XmlElement("fileId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string fileId, [XmlElement("isGenerated", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref int isGenerated, [XmlElement("isGeneratedSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref bool isGeneratedSpecified) {
            object[] results = this.Invoke("getFileState", new object[] { fileId, isGenerated, isGeneratedSpecified });
            isGenerated = (int)results[0];
            isGeneratedSpecified = (bool)results[1];
        }
    }

    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
        [XmlIgnore] public bool oprsSpecified { get; set; }
        [XmlIgnore] public bool oprtimeSpecified { get; set; }
        [XmlIgnore] public bool quotaSpecified { get; set; }
        [XmlIgnore] public bool rquotaSpecified { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    public class FilePathType
    {
        public string accountFileMd5 { get; set; }
        public string accountFilePath { get; set; }
        public string adgroupFileMd5 { get; set; }
        public string adgroupFilePath { get; set; }
        public string campaignFileMd5 { get; set; }
        public string campaignFilePath { get; set; }
        public string creativeFileMd5 { get; set; }
        public string creativeFilePath { get; set; }
        public string keywordFileMd5 { get; set; }
        public string keywordFilePath { get; set; }
        public string newCreativeFileMd5s { get; set; }
        public string newCreativeFilePaths { get; set; }
    }
}
namespace BaiduAPIV3.CampaignServiceV3
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CampaignServiceSOAP", Namespace="http://api.baidu.com/sem/sms/v3")]
    public partial class CampaignService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public CampaignService() { this.Url = global::BaiduAPIV3.Config.Url("CampaignService"); }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CampaignService/getCampaignByCampaignId", RequestElementName="getCampaignByCampaignIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getCampaignByCampaignIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getCampaignByCampaignIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public CampaignType[] getCampaignByCampaignId([XmlElement("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds, [XmlElement("campaignFields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int campaignFields, [XmlElement("campaignFieldsSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool campaignFieldsSpecified) {
            object[] results = this.Invoke("getCampaignByCampaignId", new object[] { campaignIds, campaignFields, campaignFieldsSpecified });
            return (CampaignType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CampaignService/getAllCampaign", RequestElementName="getAllCampaignRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getAllCampaignResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getAllCampaignReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public CampaignType[] getAllCampaign([XmlElement("campaignFields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int campaignFields, [XmlElement("campaignFieldsSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool campaignFieldsSpecified) {
            object[] results = this.Invoke("getAllCampaign", new object[] { campaignFields, campaignFieldsSpecified });
            return (CampaignType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CampaignService/addCampaign", RequestElementName="addCampaignRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="addCampaignResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addCampaign([XmlElement("campaignTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref CampaignType[] campaignTypes, [XmlElement("campaignFields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int campaignFields, [XmlElement("campaignFieldsSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool campaignFieldsSpecified) {
            object[] results = this.Invoke("addCampaign", new object[] { campaignTypes, campaignFields, campaignFieldsSpecified });
            campaignTypes = (CampaignType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CampaignService/deleteCampaign", RequestElementName="deleteCampaignRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="deleteCampaignResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void deleteCampaign([XmlElement("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds, [XmlElement("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref int result, [XmlElement("resultSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref bool resultSpecified) {
            object[] results = this.Invoke("deleteCampaign", new object[] { campaignIds, result, resultSpecified });
            result = (int)results[0];
            resultSpecified = (bool)results[1];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CampaignService/updateCampaign", RequestElementName="updateCampaignRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="updateCampaignResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateCampaign([XmlElement("campaignTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref CampaignType[] campaignTypes, [XmlElement("campaignFields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int campaignFields, [XmlElement("campaignFieldsSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool campaignFieldsSpecified) {
            object[] results = this.Invoke("updateCampaign", new object[] { campaignTypes, campaignFields, campaignFieldsSpecified });
            campaignTypes = (CampaignType[])results[0];
        }
    }

    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
        [XmlIgnore] public bool oprsSpecified { get; set; }
        [XmlIgnore] public bool oprtimeSpecified { get; set; }
        [XmlIgnore] public bool quotaSpecified { get; set; }
        [XmlIgnore] public bool rquotaSpecified { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    public class CampaignType
    {
        public double budget { get; set; }
        [XmlElement("budgetOfflineTime")] public BaiduAPIV3.CampaignServiceV3.OfflineTimeType[] budgetOfflineTime { get; set; }
        [XmlIgnore] public bool budgetSpecified { get; set; }
        public long campaignId { get; set; }
        [XmlIgnore] public bool campaignIdSpecified { get; set; }
        public string campaignName { get; set; }
        public int device { get; set; }
        [XmlElement("exactNegativeWords")] public string[] exactNegativeWords { get; set; }
        [XmlElement("excludeIp")] public string[] excludeIp { get; set; }
        [XmlElement("negativeWords")] public string[] negativeWords { get; set; }
        public bool pause { get; set; }
        [XmlIgnore] public bool pauseSpecified { get; set; }
        public double priceRatio { get; set; }
        [XmlIgnore] public bool priceRatioSpecified { get; set; }
        [XmlElement("regionTarget")] public int[] regionTarget { get; set; }
        [XmlElement("schedule")] public BaiduAPIV3.CampaignServiceV3.ScheduleType[] schedule { get; set; }
        public int showProb { get; set; }
        [XmlIgnore] public bool showProbSpecified { get; set; }
        public int status { get; set; }
    }
    public class ScheduleType
    {
        public long endHour { get; set; }
        public long startHour { get; set; }
        public long weekDay { get; set; }
    }
    public class OfflineTimeType
    {
        public int flag { get; set; }
        public System.DateTime time { get; set; }
    }
}
namespace BaiduAPIV3.CreativeServiceV3
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CreativeServiceSOAP", Namespace="http://api.baidu.com/sem/sms/v3")]
    public partial class CreativeService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public CreativeService() { this.Url = global::BaiduAPIV3.Config.Url("CreativeService"); }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CreativeService/getCreativeByCreativeId", RequestElementName="getCreativeByCreativeIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getCreativeByCreativeIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getCreativeByCreativeIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public CreativeType[] getCreativeByCreativeId([XmlElement("creativeIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] creativeIds, [XmlElement("getTemp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [XmlElement("getTempSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool getTempSpecified) {
            object[] results = this.Invoke("getCreativeByCreativeId", new object[] { creativeIds, getTemp, getTempSpecified });
            return (CreativeType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CreativeService/getCreativeByAdgroupId", RequestElementName="getCreativeByAdgroupIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getCreativeByAdgroupIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getCreativeByAdgroupIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public GroupCreative[] getCreativeByAdgroupId([XmlElement("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds, [XmlElement("getTemp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [XmlElement("getTempSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool getTempSpecified) {
            object[] results = this.Invoke("getCreativeByAdgroupId", new object[] { adgroupIds, getTemp, getTempSpecified });
            return (GroupCreative[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CreativeService/getCreativeIdByAdgroupId", RequestElementName="getCreativeIdByAdgroupIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getCreativeIdByAdgroupIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getCreativeIdByAdgroupIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public GroupCreativeId[] getCreativeIdByAdgroupId([XmlElement("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds, [XmlElement("getTemp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [XmlElement("getTempSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool getTempSpecified) {
            object[] results = this.Invoke("getCreativeIdByAdgroupId", new object[] { adgroupIds, getTemp, getTempSpecified });
            return (GroupCreativeId[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CreativeService/addCreative", RequestElementName="addCreativeRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="addCreativeResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addCreative([XmlElement("creativeTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref CreativeType[] creativeTypes) {
            object[] results = this.Invoke("addCreative", new object[] { creativeTypes });
            creativeTypes = (CreativeType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CreativeService/deleteCreative", RequestElementName="deleteCreativeRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="deleteCreativeResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void deleteCreative([XmlElement("creativeIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] creativeIds, [XmlElement("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref int result, [XmlElement("resultSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref bool resultSpecified) {
            object[] results = this.Invoke("deleteCreative", new object[] { creativeIds, result, resultSpecified });
            result = (int)results[0];
            resultSpecified = (bool)results[1];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CreativeService/activateCreative", RequestElementName="activateCreativeRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="activateCreativeResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("activateCreativeReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public CreativeType[] activateCreative([XmlElement("creativeIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] creativeIds) {
            object[] results = this.Invoke("activateCreative", new object[] { creativeIds });
            return (CreativeType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/CreativeService/updateCreative", RequestElementName="updateCreativeRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="updateCreativeResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateCreative([XmlElement("creativeTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref CreativeType[] creativeTypes) {
            object[] results = this.Invoke("updateCreative", new object[] { creativeTypes });
            creativeTypes = (CreativeType[])results[0];
        }
    }

    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
        [XmlIgnore] public bool oprsSpecified { get; set; }
        [XmlIgnore] public bool oprtimeSpecified { get; set; }
        [XmlIgnore] public bool quotaSpecified { get; set; }
        [XmlIgnore] public bool rquotaSpecified { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    public class CreativeType
    {
        public long adgroupId { get; set; }
        [XmlIgnore] public bool adgroupIdSpecified { get; set; }
        public long creativeId { get; set; }
        [XmlIgnore] public bool creativeIdSpecified { get; set; }
        public string description1 { get; set; }
        public string description2 { get; set; }
        public string mobileDestinationUrl { get; set; }
        public string mobileDisplayUrl { get; set; }
        public bool pause { get; set; }
        [XmlIgnore] public bool pauseSpecified { get; set; }
        public string pcDestinationUrl { get; set; }
        public string pcDisplayUrl { get; set; }
        public int status { get; set; }
        public string title { get; set; }
    }
    public class GroupCreative
    {
        public long adgroupId { get; set; }
        [XmlElement("creativeTypes")] public CreativeType[] creativeTypes { get; set; }
    }
    public class GroupCreativeId
    {
        public long adgroupId { get; set; }
        [XmlElement("creativeIds")] public long[] creativeIds { get; set; }
    }
}
namespace BaiduAPIV3.FolderServiceV3
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FolderServiceSOAP", Namespace="http://api.baidu.com/sem/sms/v3")]
    public partial class FolderService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public FolderService() { this.Url = global::BaiduAPIV3.Config.Url("FolderService"); }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/FolderService/addFolder", RequestElementName="addFolderRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="addFolderResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addFolder([XmlElement("folders", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref Folder[] folders) {
            object[] results = this.Invoke("addFolder", new object[] { folders });
            folders = (Folder[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/FolderService/updateFolder", RequestElementName="updateFolderRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="updateFolderResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateFolder([XmlElement("folders", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref Folder[] folders) {
            object[] results = this.Invoke("updateFolder", new object[] { folders });
            folders = (Folder[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/FolderService/getFolder", RequestElementName="getFolderRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getFolderResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getFolderReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public Folder[] getFolder([XmlElement("folderIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] folderIds) {
            object[] results = this.Invoke("getFolder", new object[] { folderIds });
            return (Folder[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/FolderService/getMonitorWordByMonitorId", RequestElementName="getMonitorWordByMonitorIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getMonitorWordByMonitorIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getMonitorWordByMonitorIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public Monitor[] getMonitorWordByMonitorId([XmlElement("monitorIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] monitorIds) {
            object[] results = this.Invoke("getMonitorWordByMonitorId", new object[] { monitorIds });
            return (Monitor[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/FolderService/getMonitorWordByFolderId", RequestElementName="getMonitorWordByFolderIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getMonitorWordByFolderIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getMonitorWordByFolderIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public FolderMonitor[] getMonitorWordByFolderId([XmlElement("folderIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] folderIds) {
            object[] results = this.Invoke("getMonitorWordByFolderId", new object[] { folderIds });
            return (FolderMonitor[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/FolderService/getMonitorWordByKeywordId", RequestElementName="getMonitorWordByKeywordIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getMonitorWordByKeywordIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getMonitorWordByKeywordIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public KeywordMonitor[] getMonitorWordByKeywordId([XmlElement("keywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] keywordIds) {
            object[] results = this.Invoke("getMonitorWordByKeywordId", new object[] { keywordIds });
            return (KeywordMonitor[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/FolderService/deleteFolder", RequestElementName="deleteFolderRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="deleteFolderResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("deleteFolderReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string deleteFolder([XmlElement("folderIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] folderIds) {
            object[] results = this.Invoke("deleteFolder", new object[] { folderIds });
            return (string)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/FolderService/deleteMonitorWord", RequestElementName="deleteMonitorWordRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="deleteMonitorWordResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("deleteMonitorWordReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string deleteMonitorWord([XmlElement("monitorIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] monitorIds) {
            object[] results = this.Invoke("deleteMonitorWord", new object[] { monitorIds });
            return (string)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/FolderService/addMonitorWord", RequestElementName="addMonitorWordRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="addMonitorWordResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addMonitorWord([XmlElement("monitors", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref Monitor[] monitors) {
            object[] results = this.Invoke("addMonitorWord", new object[] { monitors });
            monitors = (Monitor[])results[0];
        }
    }

    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
        [XmlIgnore] public bool oprsSpecified { get; set; }
        [XmlIgnore] public bool oprtimeSpecified { get; set; }
        [XmlIgnore] public bool quotaSpecified { get; set; }
        [XmlIgnore] public bool rquotaSpecified { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    public class Folder
    {
        public long folderId { get; set; }
        public string folderName { get; set; }
    }
    public class Monitor
    {
        public long monitorId { get; set; }
        public long folderId { get; set; }
        public long id { get; set; }
        public int type { get; set; }
    }
    public class FolderMonitor
    {
        public long folderId { get; set; }
        [XmlElement("monitors")] public Monitor[] monitors { get; set; }
    }
    public class KeywordMonitor
    {
        public long keywordId { get; set; }
        public long monitorId { get; set; }
        public long folderId { get; set; }
    }
}
namespace BaiduAPIV3.KRServiceV3
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="KRServiceSOAP", Namespace="http://api.baidu.com/sem/sms/v3")]
    public partial class KRService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public KRService() { this.Url = global::BaiduAPIV3.Config.Url("KRService"); }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KRService/getKRbySeedWord", RequestElementName="getKRbySeedWordRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getKRbySeedWordResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getKRbySeedWordReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public KRResult[] getKRbySeedWord([XmlElement("seedWord", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string seedWord, [XmlElement("seedFilter", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter, [XmlElement("krFileType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int krFileType, [XmlElement("krFileTypeSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool krFileTypeSpecified) {
            object[] results = this.Invoke("getKRbySeedWord", new object[] { seedWord, seedFilter, krFileType, krFileTypeSpecified });
            return (KRResult[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KRService/getAdGroupBySeedWords", RequestElementName="getAdGroupBySeedWordsRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getAdGroupBySeedWordsResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getAdGroupBySeedWordsReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public AutoAdGroupResult[] getAdGroupBySeedWords([XmlElement("adGroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adGroupIds, [XmlElement("seedWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] seedWords, [XmlElement("type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type, [XmlElement("typeSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool typeSpecified, [XmlElement("sessionId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string sessionId) {
            object[] results = this.Invoke("getAdGroupBySeedWords", new object[] { adGroupIds, seedWords, type, typeSpecified });
            sessionId = (string)results[1];
            return (AutoAdGroupResult[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KRService/getKRFileIdbySeedWord", RequestElementName="getKRFileIdbySeedWordRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getKRFileIdbySeedWordResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getKRFileIdbySeedWordReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string getKRFileIdbySeedWord([XmlElement("seedWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] seedWords, [XmlElement("seedFilter", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter, [XmlElement("krFileType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int krFileType, [XmlElement("krFileTypeSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool krFileTypeSpecified) {
            object[] results = this.Invoke("getKRFileIdbySeedWord", new object[] { seedWords, seedFilter, krFileType, krFileTypeSpecified });
            return (string)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KRService/getKRFileState", RequestElementName="getKRFileStateRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getKRFileStateResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getKRFileState([XmlElement("krFileId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string krFileId, [XmlElement("isGenerated", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int isGenerated, [XmlElement("isGeneratedSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool isGeneratedSpecified) {
            object[] results = this.Invoke("getKRFileState", new object[] { krFileId });
            isGenerated = (int)results[0];
            isGeneratedSpecified = (bool)results[1];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KRService/getKRFilePath", RequestElementName="getKRFilePathRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getKRFilePathResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getKRFilePathReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string getKRFilePath([XmlElement("krFileId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string krFileId) {
            object[] results = this.Invoke("getKRFilePath", new object[] { krFileId });
            return (string)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KRService/getKRQuota", RequestElementName="getKRQuotaRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getKRQuotaResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getKRQuotaReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long getKRQuota([XmlElement("remain", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long remain) {
            object[] results = this.Invoke("getKRQuota", new object[] {  });
            remain = (long)results[1];
            return (long)results[0];
        }
    }

    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
        [XmlIgnore] public bool oprsSpecified { get; set; }
        [XmlIgnore] public bool oprtimeSpecified { get; set; }
        [XmlIgnore] public bool quotaSpecified { get; set; }
        [XmlIgnore] public bool rquotaSpecified { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    public class KRResult
    {
        public string broadPV { get; set; }
        [XmlIgnore] public bool broadPVSpecified { get; set; }
        public int competition { get; set; }
        public string exactPV { get; set; }
        [XmlIgnore] public bool exactPVSpecified { get; set; }
        public string flag1 { get; set; }
        [XmlIgnore] public bool flag1Specified { get; set; }
        public string flag2 { get; set; }
        [XmlIgnore] public bool flag2Specified { get; set; }
        public string group { get; set; }
        public string hotMonth { get; set; }
        public string hotMonthPV { get; set; }
        [XmlIgnore] public bool hotMonthPVSpecified { get; set; }
        [XmlIgnore] public bool hotMonthSpecified { get; set; }
        public string phrasePV { get; set; }
        [XmlIgnore] public bool phrasePVSpecified { get; set; }
        public string word { get; set; }
    }
    public class SeedFilter
    {
        public long competeHigh { get; set; }
        [XmlIgnore] public bool competeHighSpecified { get; set; }
        public long competeLow { get; set; }
        [XmlIgnore] public bool competeLowSpecified { get; set; }
        [XmlElement("duplicateUIds")] public long[] duplicateUIds { get; set; }
        public string hotMonth { get; set; }
        [XmlIgnore] public bool hotMonthSpecified { get; set; }
        public int matchType { get; set; }
        [XmlIgnore] public bool matchTypeSpecified { get; set; }
        public string maxNum { get; set; }
        [XmlIgnore] public bool maxNumSpecified { get; set; }
        public string monthFilter { get; set; }
        [XmlIgnore] public bool monthFilterSpecified { get; set; }
        public string negativeWord { get; set; }
        public string pvHigh { get; set; }
        [XmlIgnore] public bool pvHighSpecified { get; set; }
        public string pvLow { get; set; }
        [XmlIgnore] public bool pvLowSpecified { get; set; }
        public bool regionExtend { get; set; }
        [XmlIgnore] public bool regionExtendSpecified { get; set; }
        public bool removeDuplicate { get; set; }
        [XmlIgnore] public bool removeDuplicateSpecified { get; set; }
        [XmlElement("searchRegion")] public int[] searchRegion { get; set; }
    }
    public class AutoAdGroupResult
    {
        public long adgroupId { get; set; }
        public string adgroupName { get; set; }
        public bool isNewAdgroup { get; set; }
        [XmlElement("keywords")] public string[] keywords { get; set; }
    }
}
namespace BaiduAPIV3.KeywordServiceV3
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="KeywordServiceSOAP", Namespace="http://api.baidu.com/sem/sms/v3")]
    public partial class KeywordService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public KeywordService() { this.Url = global::BaiduAPIV3.Config.Url("KeywordService"); }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KeywordService/getKeywordByKeywordId", RequestElementName="getKeywordByKeywordIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getKeywordByKeywordIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getKeywordByKeywordIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public KeywordType[] getKeywordByKeywordId([XmlElement("keywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] keywordIds, [XmlElement("getTemp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [XmlElement("getTempSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool getTempSpecified, [XmlElement("device", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [XmlElement("deviceSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool deviceSpecified) {
            object[] results = this.Invoke("getKeywordByKeywordId", new object[] { keywordIds, getTemp, getTempSpecified, device, deviceSpecified });
            return (KeywordType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KeywordService/getKeywordByAdgroupId", RequestElementName="getKeywordByAdgroupIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getKeywordByAdgroupIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getKeywordByAdgroupIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public GroupKeyword[] getKeywordByAdgroupId([XmlElement("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds, [XmlElement("getTemp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [XmlElement("getTempSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool getTempSpecified, [XmlElement("device", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [XmlElement("deviceSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool deviceSpecified) {
            object[] results = this.Invoke("getKeywordByAdgroupId", new object[] { adgroupIds, getTemp, getTempSpecified, device, deviceSpecified });
            return (GroupKeyword[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KeywordService/getKeywordIdByAdgroupId", RequestElementName="getKeywordIdByAdgroupIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getKeywordIdByAdgroupIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getKeywordIdByAdgroupIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public GroupKeywordId[] getKeywordIdByAdgroupId([XmlElement("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds, [XmlElement("getTemp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [XmlElement("getTempSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool getTempSpecified) {
            object[] results = this.Invoke("getKeywordIdByAdgroupId", new object[] { adgroupIds, getTemp, getTempSpecified });
            return (GroupKeywordId[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KeywordService/getKeywordQuality", RequestElementName="getKeywordQualityRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getKeywordQualityResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getKeywordQualityReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public QualityType[] getKeywordQuality([XmlElement("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] ids, [XmlElement("type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type) {
            object[] results = this.Invoke("getKeywordQuality", new object[] { ids, type });
            return (QualityType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KeywordService/addKeyword", RequestElementName="addKeywordRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="addKeywordResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addKeyword([XmlElement("keywordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref KeywordType[] keywordTypes, [XmlElement("device", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [XmlElement("deviceSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool deviceSpecified) {
            object[] results = this.Invoke("addKeyword", new object[] { keywordTypes, device, deviceSpecified });
            keywordTypes = (KeywordType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KeywordService/updateKeyword", RequestElementName="updateKeywordRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="updateKeywordResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateKeyword([XmlElement("keywordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref KeywordType[] keywordTypes, [XmlElement("device", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [XmlElement("deviceSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool deviceSpecified) {
            object[] results = this.Invoke("updateKeyword", new object[] { keywordTypes, device, deviceSpecified });
            keywordTypes = (KeywordType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KeywordService/deleteKeyword", RequestElementName="deleteKeywordRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="deleteKeywordResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("deleteKeywordReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int deleteKeyword([XmlElement("keywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] keywordIds) {
            object[] results = this.Invoke("deleteKeyword", new object[] { keywordIds });
            return (int)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/KeywordService/getKeywordStatusZip", RequestElementName="getKeywordStatusZipRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getKeywordStatusZipResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getKeywordStatusZipReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public byte[] getKeywordStatusZip([XmlElement("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] ids, [XmlElement("type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type) {
            object[] results = this.Invoke("getKeywordStatusZip", new object[] { ids, type });
            return (byte[])results[0];
        }
    }

    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
        [XmlIgnore] public bool oprsSpecified { get; set; }
        [XmlIgnore] public bool oprtimeSpecified { get; set; }
        [XmlIgnore] public bool quotaSpecified { get; set; }
        [XmlIgnore] public bool rquotaSpecified { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    public class KeywordType
    {
        public long adgroupId { get; set; }
        [XmlIgnore] public bool adgroupIdSpecified { get; set; }
        public string keyword { get; set; }
        public long keywordId { get; set; }
        [XmlIgnore] public bool keywordIdSpecified { get; set; }
        public int matchType { get; set; }
        [XmlIgnore] public bool matchTypeSpecified { get; set; }
        public string mobileDestinationUrl { get; set; }
        public bool pause { get; set; }
        [XmlIgnore] public bool pauseSpecified { get; set; }
        public string pcDestinationUrl { get; set; }
        public int phraseType { get; set; }
        [XmlIgnore] public bool phraseTypeSpecified { get; set; }
        public double price { get; set; }
        [XmlIgnore] public bool priceSpecified { get; set; }
        public int status { get; set; }
    }
    public class QualityType
    {
        public long adgroupId { get; set; }
        public long campaignId { get; set; }
        public long id { get; set; }
        public string mobileQuality { get; set; }
        public string quality { get; set; }
    }
    public class StatusType
    {
        public long adgroupId { get; set; }
        public long campaignId { get; set; }
        public long id { get; set; }
        public int status { get; set; }
    }
    public class GroupKeyword
    {
        public long adgroupId { get; set; }
        [XmlElement("keywordTypes")] public KeywordType[] keywordTypes { get; set; }
    }
    public class GroupKeywordId
    {
        public long adgroupId { get; set; }
        [XmlElement("keywordIds")] public long[] keywordIds { get; set; }
    }
}
namespace BaiduAPIV3.RankServiceV3
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RankServiceSOAP", Namespace="http://api.baidu.com/sem/sms/v3")]
    public partial class RankService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public RankService() { this.Url = global::BaiduAPIV3.Config.Url("RankService"); }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/RankService/getPreview", RequestElementName="getPreviewRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getPreviewResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getPreviewReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public PreviewInfo[] getPreview([XmlElement("keyWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] keyWords, [XmlElement("device", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [XmlElement("region", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int region, [XmlElement("page", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int page, [XmlElement("display", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int display, [XmlElement("enableSEO", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int enableSEO, [XmlElement("enableSEOSpecified", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool enableSEOSpecified) {
            object[] results = this.Invoke("getPreview", new object[] { keyWords, device, region, page, display, enableSEO, enableSEOSpecified });
            return (PreviewInfo[])results[0];
        }
    }

    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
        [XmlIgnore] public bool oprsSpecified { get; set; }
        [XmlIgnore] public bool oprtimeSpecified { get; set; }
        [XmlIgnore] public bool quotaSpecified { get; set; }
        [XmlIgnore] public bool rquotaSpecified { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    public class PreviewInfo
    {
        public string data { get; set; }
        public string keyword { get; set; }
    }
}
namespace BaiduAPIV3.ReportServiceV3
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReportServiceSOAP", Namespace="http://api.baidu.com/sem/sms/v3")]
    public partial class ReportService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public ReportService() { this.Url = global::BaiduAPIV3.Config.Url("ReportService"); }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/ReportService/getRealTimeData", RequestElementName="getRealTimeDataRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getRealTimeDataResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getRealTimeDataReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public RealTimeResultType[] getRealTimeData([XmlElement("realTimeRequestType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] RealTimeRequestType realTimeRequestType) {
            object[] results = this.Invoke("getRealTimeData", new object[] { realTimeRequestType });
            return (RealTimeResultType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/ReportService/getRealTimeQueryData", RequestElementName="getRealTimeQueryDataRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getRealTimeQueryDataResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getRealTimeQueryDataReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public RealTimeQueryResultType[] getRealTimeQueryData([XmlElement("realTimeQueryRequestType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] RealTimeQueryRequestType realTimeQueryRequestType) {
            object[] results = this.Invoke("getRealTimeQueryData", new object[] { realTimeQueryRequestType });
            return (RealTimeQueryResultType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/ReportService/getRealTimePairData", RequestElementName="getRealTimePairDataRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getRealTimePairDataResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getRealTimePairDataReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public RealTimePairResultType[] getRealTimePairData([XmlElement("realTimeRequestType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] RealTimeRequestType realTimeRequestType) {
            object[] results = this.Invoke("getRealTimePairData", new object[] { realTimeRequestType });
            return (RealTimePairResultType[])results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/ReportService/getProfessionalReportId", RequestElementName="getProfessionalReportIdRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getProfessionalReportIdResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getProfessionalReportIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string getProfessionalReportId([XmlElement("reportRequestType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ReportRequestType reportRequestType) {
            object[] results = this.Invoke("getProfessionalReportId", new object[] { reportRequestType });
            return (string)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/ReportService/getReportFileUrl", RequestElementName="getReportFileUrlRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getReportFileUrlResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getReportFileUrlReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string getReportFileUrl([XmlElement("reportId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string reportId) {
            object[] results = this.Invoke("getReportFileUrl", new object[] { reportId });
            return (string)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/sms/v3/ReportService/getReportState", RequestElementName="getReportStateRequest", RequestNamespace="http://api.baidu.com/sem/sms/v3", ResponseElementName="getReportStateResponse", ResponseNamespace="http://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getReportStateReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int getReportState([XmlElement("reportId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string reportId) {
            object[] results = this.Invoke("getReportState", new object[] { reportId });
            return (int)results[0];
        }
    }

    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string target { get; set; }
        public string accessToken { get; set; }
        public string clientId { get; set; }
    }
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
        [XmlIgnore] public bool oprsSpecified { get; set; }
        [XmlIgnore] public bool oprtimeSpecified { get; set; }
        [XmlIgnore] public bool quotaSpecified { get; set; }
        [XmlIgnore] public bool rquotaSpecified { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    public class ReportRequestType
    {
        [XmlElement("attributes")] public BaiduAPIV3.ReportServiceV3.AttributeType[] attributes { get; set; }
        public int device { get; set; }
        [XmlIgnore] public bool deviceSpecified { get; set; }
        public System.DateTime endDate { get; set; }
        public int format { get; set; }
        [XmlIgnore] public bool formatSpecified { get; set; }
        public bool idOnly { get; set; }
        [XmlIgnore] public bool idOnlySpecified { get; set; }
        public int levelOfDetails { get; set; }
        [XmlIgnore] public bool levelOfDetailsSpecified { get; set; }
        [XmlElement("performanceData")] public string[] performanceData { get; set; }
        public int reportType { get; set; }
        public System.DateTime startDate { get; set; }
        [XmlElement("statIds")] public long[] statIds { get; set; }
        public int statRange { get; set; }
        [XmlIgnore] public bool statRangeSpecified { get; set; }
        public int unitOfTime { get; set; }
        [XmlIgnore] public bool unitOfTimeSpecified { get; set; }
    }
    public class AttributeType
    {
        public string key { get; set; }
        public string value { get; set; }
    }
    public class RealTimeRequestType
    {
        [XmlElement("attributes")] public BaiduAPIV3.ReportServiceV3.AttributeType[] attributes { get; set; }
        public int device { get; set; }
        [XmlIgnore] public bool deviceSpecified { get; set; }
        public System.DateTime endDate { get; set; }
        public int levelOfDetails { get; set; }
        [XmlIgnore] public bool levelOfDetailsSpecified { get; set; }
        public int number { get; set; }
        [XmlIgnore] public bool numberSpecified { get; set; }
        public bool order { get; set; }
        [XmlIgnore] public bool orderSpecified { get; set; }
        [XmlElement("performanceData")] public string[] performanceData { get; set; }
        public int reportType { get; set; }
        public System.DateTime startDate { get; set; }
        [XmlElement("statIds")] public long[] statIds { get; set; }
        public int statRange { get; set; }
        [XmlIgnore] public bool statRangeSpecified { get; set; }
        public int unitOfTime { get; set; }
        [XmlIgnore] public bool unitOfTimeSpecified { get; set; }
    }
    public class RealTimeQueryRequestType
    {
        [XmlElement("attributes")] public BaiduAPIV3.ReportServiceV3.AttributeType[] attributes { get; set; }
        public int device { get; set; }
        [XmlIgnore] public bool deviceSpecified { get; set; }
        public System.DateTime endDate { get; set; }
        public int levelOfDetails { get; set; }
        [XmlIgnore] public bool levelOfDetailsSpecified { get; set; }
        public int number { get; set; }
        [XmlIgnore] public bool numberSpecified { get; set; }
        [XmlElement("performanceData")] public string[] performanceData { get; set; }
        public int reportType { get; set; }
        public System.DateTime startDate { get; set; }
        [XmlElement("statIds")] public long[] statIds { get; set; }
        public int statRange { get; set; }
        [XmlIgnore] public bool statRangeSpecified { get; set; }
        public int unitOfTime { get; set; }
        [XmlIgnore] public bool unitOfTimeSpecified { get; set; }
    }
    public class RealTimeResultType
    {
        public long ID { get; set; }
        [XmlElement("KPIs")] public string[] KPIs { get; set; }
        public string date { get; set; }
        [XmlElement("name")] public string[] name { get; set; }
        public long relatedId { get; set; }
    }
    public class RealTimeQueryResultType
    {
        [XmlElement("KPIs")] public string[] KPIs { get; set; }
        public long creativeId { get; set; }
        public string date { get; set; }
        public long keywordId { get; set; }
        public string query { get; set; }
        [XmlElement("queryInfo")] public string[] queryInfo { get; set; }
    }
    public class RealTimePairResultType
    {
        [XmlElement("KPIs")] public string[] KPIs { get; set; }
        public long creativeId { get; set; }
        public string date { get; set; }
        public long keywordId { get; set; }
        [XmlElement("pairInfo")] public string[] pairInfo { get; set; }
    }
}

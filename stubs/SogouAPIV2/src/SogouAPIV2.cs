// Stand-in for the generated SOAP client proxies of Sogou's ad API v2: only the services, methods and
// data types that 022_SEAPICommons calls. Each service URL is appSetting "SogouAPIV2.<Service>".
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SogouAPIV2.SogouAccountDownloadServiceClient
{
    public class AccountFileType
    {
        [XmlElement("cpcPlanIds")] public long[] cpcPlanIds { get; set; }
        public string format { get; set; }
        public string includeQuality { get; set; }
        public string includeTemp { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string agentusername { get; set; }
        public string agentpassword { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AccountDownloadServiceSOAP", Namespace="http://api.agent.sogou.com/sem/sms/v1")]
    public partial class AccountDownloadService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public AccountDownloadService() { this.Url = global::SogouAPIV2.Config.Url("AccountDownloadService"); }
    }

}
namespace SogouAPIV2.SogouAccountServiceClient
{
    public class AccountInfoType
    {
        public double budget { get; set; }
        [XmlIgnore] public bool budgetSpecified { get; set; }
        [XmlElement("excludeIps")] public string[] excludeIps { get; set; }
        [XmlElement("regions")] public int[] regions { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string agentusername { get; set; }
        public string agentpassword { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AccountServiceSOAP", Namespace="http://api.agent.sogou.com/sem/sms/v1")]
    public partial class AccountService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public AccountService() { this.Url = global::SogouAPIV2.Config.Url("AccountService"); }
    }

}
namespace SogouAPIV2.SogouCpcServiceClient
{
    public class CpcType
    {
        public string cpc { get; set; }
        public long cpcGrpId { get; set; }
        [XmlIgnore] public bool cpcGrpIdSpecified { get; set; }
        public long cpcId { get; set; }
        [XmlIgnore] public bool cpcIdSpecified { get; set; }
        public int matchType { get; set; }
        [XmlIgnore] public bool matchTypeSpecified { get; set; }
        public string mobileVisitUrl { get; set; }
        public bool pause { get; set; }
        [XmlIgnore] public bool pauseSpecified { get; set; }
        public double price { get; set; }
        [XmlIgnore] public bool priceSpecified { get; set; }
        public int status { get; set; }
        public string visitUrl { get; set; }
    }
    public class CpcGrpCpc
    {
        public global::System.Collections.Generic.IEnumerable<SogouAPIV2.SogouCpcServiceClient.CpcType> cpcTypes { get; set; }
    }
    public class CpcGrpCpcId
    {
        [XmlElement("cpcIds")] public long[] cpcIds { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string agentusername { get; set; }
        public string agentpassword { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CpcServiceSOAP", Namespace="http://api.agent.sogou.com/sem/sms/v1")]
    public partial class CpcService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public CpcService() { this.Url = global::SogouAPIV2.Config.Url("CpcService"); }
    }

}
namespace SogouAPIV2.SogouCpcIdeaServiceClient
{
    public class CpcIdeaType
    {
        public long cpcGrpId { get; set; }
        [XmlIgnore] public bool cpcGrpIdSpecified { get; set; }
        public long cpcIdeaId { get; set; }
        [XmlIgnore] public bool cpcIdeaIdSpecified { get; set; }
        public string description1 { get; set; }
        public string description2 { get; set; }
        public string mobileShowUrl { get; set; }
        public string mobileVisitUrl { get; set; }
        public bool pause { get; set; }
        [XmlIgnore] public bool pauseSpecified { get; set; }
        public string showUrl { get; set; }
        public int status { get; set; }
        public string title { get; set; }
        public string visitUrl { get; set; }
    }
    public class CpcGrpIdea
    {
        public global::System.Collections.Generic.IEnumerable<SogouAPIV2.SogouCpcIdeaServiceClient.CpcIdeaType> cpcIdeaTypes { get; set; }
    }
    public class CpcGrpIdeaId
    {
        [XmlElement("cpcIdeaIds")] public long[] cpcIdeaIds { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string agentusername { get; set; }
        public string agentpassword { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CpcIdeaServiceSOAP", Namespace="http://api.agent.sogou.com/sem/sms/v1")]
    public partial class CpcIdeaService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public CpcIdeaService() { this.Url = global::SogouAPIV2.Config.Url("CpcIdeaService"); }
    }

}
namespace SogouAPIV2.SogouCpcPlanServiceClient
{
    public class CpcPlanType
    {
        public double budget { get; set; }
        [XmlIgnore] public bool budgetSpecified { get; set; }
        public long cpcPlanId { get; set; }
        [XmlIgnore] public bool cpcPlanIdSpecified { get; set; }
        public string cpcPlanName { get; set; }
        [XmlElement("exactNegativeWords")] public string[] exactNegativeWords { get; set; }
        public bool joinUnion { get; set; }
        [XmlIgnore] public bool joinUnionSpecified { get; set; }
        public double mobilePriceRate { get; set; }
        [XmlIgnore] public bool mobilePriceRateSpecified { get; set; }
        [XmlElement("negativeWords")] public string[] negativeWords { get; set; }
        public bool pause { get; set; }
        [XmlIgnore] public bool pauseSpecified { get; set; }
        [XmlElement("regions")] public int[] regions { get; set; }
        [XmlElement("schedule")] public SogouAPIV2.SogouCpcPlanServiceClient.ScheduleType[] schedule { get; set; }
    }
    public class OfflineTimeType
    {
    }
    public class OptType
    {
    }
    public class ScheduleType
    {
        public long weekDay { get; set; }
        public long startHour { get; set; }
        public long endHour { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string agentusername { get; set; }
        public string agentpassword { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CpcPlanServiceSOAP", Namespace="http://api.agent.sogou.com/sem/sms/v1")]
    public partial class CpcPlanService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public CpcPlanService() { this.Url = global::SogouAPIV2.Config.Url("CpcPlanService"); }
    }

}
namespace SogouAPIV2.SogouCpcGrpServiceClient
{
    public class CpcGrpType
    {
        public long cpcGrpId { get; set; }
        [XmlIgnore] public bool cpcGrpIdSpecified { get; set; }
        public string cpcGrpName { get; set; }
        public long cpcPlanId { get; set; }
        [XmlIgnore] public bool cpcPlanIdSpecified { get; set; }
        [XmlElement("exactNegativeWords")] public string[] exactNegativeWords { get; set; }
        public double maxPrice { get; set; }
        [XmlIgnore] public bool maxPriceSpecified { get; set; }
        [XmlElement("negativeWords")] public string[] negativeWords { get; set; }
        public bool pause { get; set; }
        [XmlIgnore] public bool pauseSpecified { get; set; }
        public int status { get; set; }
    }
    public class CpcPlanGrp
    {
        public global::System.Collections.Generic.IEnumerable<SogouAPIV2.SogouCpcGrpServiceClient.CpcGrpType> cpcGrpTypes { get; set; }
    }
    public class CpcPlanGrpId
    {
        [XmlElement("cpcGrpIds")] public long[] cpcGrpIds { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string agentusername { get; set; }
        public string agentpassword { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CpcGrpServiceSOAP", Namespace="http://api.agent.sogou.com/sem/sms/v1")]
    public partial class CpcGrpService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public CpcGrpService() { this.Url = global::SogouAPIV2.Config.Url("CpcGrpService"); }
    }

}
namespace SogouAPIV2.SogouReportServiceClient
{
    public class ReportRequestType
    {
        public System.DateTime startDate { get; set; }
        public System.DateTime endDate { get; set; }
        public int format { get; set; }
        [XmlIgnore] public bool formatSpecified { get; set; }
        public bool idOnly { get; set; }
        [XmlIgnore] public bool idOnlySpecified { get; set; }
        [XmlElement("performanceData")] public string[] performanceData { get; set; }
        public int reportType { get; set; }
        [XmlElement("statIds")] public long[] statIds { get; set; }
        public int statRange { get; set; }
        [XmlIgnore] public bool statRangeSpecified { get; set; }
        public int unitOfTime { get; set; }
        [XmlIgnore] public bool unitOfTimeSpecified { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string agentusername { get; set; }
        public string agentpassword { get; set; }
    }
    [XmlRoot(Namespace="http://api.agent.sogou.com/sem/sms/v1", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string desc { get; set; }
        [XmlElement("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }
    }
    public class Failure
    {
        public long code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReportServiceSOAP", Namespace="http://api.agent.sogou.com/sem/sms/v1")]
    public partial class ReportService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AuthHeader AuthHeaderValue { get; set; }
        public ResHeader ResHeaderValue { get; set; }
        public ReportService() { this.Url = global::SogouAPIV2.Config.Url("ReportService"); }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.agent.sogou.com/sem/sms/v1/ReportService/getReportId", RequestElementName="getReportIdRequest", RequestNamespace="http://api.agent.sogou.com/sem/sms/v1", ResponseElementName="getReportIdResponse", ResponseNamespace="http://api.agent.sogou.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getReportIdReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string getReportId([XmlElement("reportRequestType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ReportRequestType reportRequestType) {
            object[] results = this.Invoke("getReportId", new object[] { reportRequestType });
            return (string)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.agent.sogou.com/sem/sms/v1/ReportService/getReportPath", RequestElementName="getReportPathRequest", RequestNamespace="http://api.agent.sogou.com/sem/sms/v1", ResponseElementName="getReportPathResponse", ResponseNamespace="http://api.agent.sogou.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("getReportPathReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string getReportPath([XmlElement("reportId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string reportId) {
            object[] results = this.Invoke("getReportPath", new object[] { reportId });
            return (string)results[0];
        }
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.agent.sogou.com/sem/sms/v1/ReportService/getReportState", RequestElementName="getReportStateRequest", RequestNamespace="http://api.agent.sogou.com/sem/sms/v1", ResponseElementName="getReportStateResponse", ResponseNamespace="http://api.agent.sogou.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getReportState([XmlElement("reportId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string reportId, [XmlElement("percent", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int percent, [XmlElement("isGenerated", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool isGenerated) {
            object[] results = this.Invoke("getReportState", new object[] { reportId });
            percent = (int)results[0];
            isGenerated = (bool)results[1];
        }
    }

}

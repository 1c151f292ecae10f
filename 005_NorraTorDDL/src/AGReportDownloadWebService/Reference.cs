// Client proxy of the outside ReportDownloadWebServiceV2 service (no part of the project serves it), generated with
// `wsdl -fields -n:NorraTor.DDL.AGReportDownloadWebService` from a description of the methods and types the data
// sources call, written from those callers.
namespace NorraTor.DDL.AGReportDownloadWebService {
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System;
    
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReportDownloadWebServiceV2Soap", Namespace="http://tempuri.org/")]
    public partial class ReportDownloadWebServiceV2 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        public ReportSoapHeader ReportSoapHeaderValue;

        /// <remarks/>
        public ReportDownloadWebServiceV2() {
            this.Url = "http://127.0.0.1:8095/ReportDownloadWebServiceV2.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ReportSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadPlanV3", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadPlanV3(int cid, int accid) {
            object[] results = this.Invoke("DownloadPlanV3", new object[] {
                        cid,
                        accid});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ReportSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadGroupV3", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadGroupV3(int cid, int accid) {
            object[] results = this.Invoke("DownloadGroupV3", new object[] {
                        cid,
                        accid});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ReportSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadKeywordV3", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadKeywordV3(int cid, int accid) {
            object[] results = this.Invoke("DownloadKeywordV3", new object[] {
                        cid,
                        accid});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ReportSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadIdeaV3", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadIdeaV3(int cid, int accid) {
            object[] results = this.Invoke("DownloadIdeaV3", new object[] {
                        cid,
                        accid});
            return ((string)(results[0]));
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class ReportSoapHeader : System.Web.Services.Protocols.SoapHeader {
        
        /// <remarks/>
        public string Username;
        
        /// <remarks/>
        public int ProductId;
        
        /// <remarks/>
        public string Token;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
    }
}

// Client proxy of 018's IdeaService.asmx (018_CustomerReportWebServiceV4), generated with
// `wsdl -fields -n:NorraTor.DDL.ideaService` from the service's description (its web method signatures)
// and trimmed to the methods that the data sources call.
// Idea.Tag is int here, as the data source reads it (AGDescription.Tag); 009 declares it string.
namespace NorraTor.DDL.ideaService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="IdeaServiceSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseResponse))]
    public partial class IdeaService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        public MySoapHeader MySoapHeaderValue;

        /// <remarks/>
        public IdeaService() {
            this.Url = "http://127.0.0.1:8018/IdeaService.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetIdeaByUnitId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IdeaListResponse GetIdeaByUnitId(int cid, int accid, string src1, string src2) {
            object[] results = this.Invoke("GetIdeaByUnitId", new object[] {
                        cid,
                        accid,
                        src1,
                        src2});
            return ((IdeaListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSrc3ByIdea", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StringListResponse GetSrc3ByIdea(Idea[] ideaArray, int cid) {
            object[] results = this.Invoke("GetSrc3ByIdea", new object[] {
                        ideaArray,
                        cid});
            return ((StringListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetIdeaByMatch", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Idea[] GetIdeaByMatch(int cid, Idea[] ideaArray) {
            object[] results = this.Invoke("GetIdeaByMatch", new object[] {
                        cid,
                        ideaArray});
            return ((Idea[])(results[0]));
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class MySoapHeader : System.Web.Services.Protocols.SoapHeader {
        
        /// <remarks/>
        public string Token;
        
        /// <remarks/>
        public int ProductId;
        
        /// <remarks/>
        public string Username;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Idea {
        
        /// <remarks/>
        public int Id;
        
        /// <remarks/>
        public int Cid;
        
        /// <remarks/>
        public int Accid;
        
        /// <remarks/>
        public int Uid;
        
        /// <remarks/>
        public string SeId;
        
        /// <remarks/>
        public string Src1;
        
        /// <remarks/>
        public string Src2;
        
        /// <remarks/>
        public string Src3;
        
        /// <remarks/>
        public string Des1;
        
        /// <remarks/>
        public string Des2;
        
        /// <remarks/>
        public string Des3;
        
        /// <remarks/>
        public string Des4;
        
        /// <remarks/>
        public string Des5;
        
        /// <remarks/>
        public string Ukey;
        
        /// <remarks/>
        public string Url;
        
        /// <remarks/>
        public string MUrl;
        
        /// <remarks/>
        public string TrackingUrl;
        
        /// <remarks/>
        public string MTrackingUrl;
        
        /// <remarks/>
        public int Pause;
        
        /// <remarks/>
        public int Status;
        
        /// <remarks/>
        public int Tag;
        
        /// <remarks/>
        public System.DateTime CreateTime;
        
        /// <remarks/>
        public System.DateTime UpdateTime;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WebServiceError {
        
        /// <remarks/>
        public int errorCode;
        
        /// <remarks/>
        public string errmsg;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdeaListResponse))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BaseResponse {
        
        /// <remarks/>
        public int status;
        
        /// <remarks/>
        public double oprtime;
        
        /// <remarks/>
        public WebServiceError[] errors;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class StringListResponse : BaseResponse {
        
        /// <remarks/>
        public string[] value;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class IdeaListResponse : BaseResponse {
        
        /// <remarks/>
        public Idea[] value;
    }
}

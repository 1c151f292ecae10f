// Client proxy of 018's KeywordService.asmx (018_CustomerReportWebServiceV4), generated with
// `wsdl -fields -n:NorraTor.DDL.keywordService` from the service's description (its web method signatures)
// and trimmed to the methods that the data sources call.
// Keyword.Tag is int here, as the data source reads it (AGDescription.Tag); 009 declares it string.
namespace NorraTor.DDL.keywordService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="KeywordServiceSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseResponse))]
    public partial class KeywordService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        public MySoapHeader MySoapHeaderValue;

        /// <remarks/>
        public KeywordService() {
            this.Url = "http://127.0.0.1:8018/KeywordService.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetKeywordByUnitId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeywordListResponse GetKeywordByUnitId(int cid, int accid, string src1, string src2) {
            object[] results = this.Invoke("GetKeywordByUnitId", new object[] {
                        cid,
                        accid,
                        src1,
                        src2});
            return ((KeywordListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetKeywordByUkey", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeywordListResponse GetKeywordByUkey(string[] src3Array, int cid) {
            object[] results = this.Invoke("GetKeywordByUkey", new object[] {
                        src3Array,
                        cid});
            return ((KeywordListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSrc3ByKeyWord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StringListResponse GetSrc3ByKeyWord(Keyword[] kwArray, int cid) {
            object[] results = this.Invoke("GetSrc3ByKeyWord", new object[] {
                        kwArray,
                        cid});
            return ((StringListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetKeyWordByMatch", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Keyword[] GetKeyWordByMatch(Keyword[] kwArray, int cid) {
            object[] results = this.Invoke("GetKeyWordByMatch", new object[] {
                        kwArray,
                        cid});
            return ((Keyword[])(results[0]));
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
    public partial class Keyword {
        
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
        public MATCH_TYPE MatchType;
        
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
        public float Price;
        
        /// <remarks/>
        public float MiniPrice;
        
        /// <remarks/>
        public int Pause;
        
        /// <remarks/>
        public int Status;
        
        /// <remarks/>
        public int Qs;
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum MATCH_TYPE {
        
        /// <remarks/>
        UNKNOWN,
        
        /// <remarks/>
        EXACT,
        
        /// <remarks/>
        BROAD,
        
        /// <remarks/>
        PHRASE,
        
        /// <remarks/>
        PHRASE_INTELLIGENCE,
        
        /// <remarks/>
        SYNONYMS_INCLUDE,
        
        /// <remarks/>
        EXACT_INCLUDE,
        
        /// <remarks/>
        CORE_INCLUDE,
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KeywordListResponse))]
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
    public partial class KeywordListResponse : BaseResponse {
        
        /// <remarks/>
        public Keyword[] value;
    }
}

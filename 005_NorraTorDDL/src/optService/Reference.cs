// Client proxy of 018's OptService.asmx (018_CustomerReportWebServiceV4), generated with
// `wsdl -fields -n:NorraTor.DDL.optService` from the service's description (its web method signatures)
// and trimmed to the methods that the data sources call.
namespace NorraTor.DDL.optService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="OptServiceSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseResponse))]
    public partial class OptService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        public MySoapHeader MySoapHeaderValue;

        /// <remarks/>
        public OptService() {
            this.Url = "http://127.0.0.1:8018/OptService.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllOpt", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OptimizingGroupListResponse GetAllOpt(int cid) {
            object[] results = this.Invoke("GetAllOpt", new object[] {
                        cid});
            return ((OptimizingGroupListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddOpt", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntResponse AddOpt(string uname, int cid) {
            object[] results = this.Invoke("AddOpt", new object[] {
                        uname,
                        cid});
            return ((IntResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelOpt", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntResponse DelOpt(int uid, int cid) {
            object[] results = this.Invoke("DelOpt", new object[] {
                        uid,
                        cid});
            return ((IntResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOptAttrib", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OptimizingGroupListResponse GetOptAttrib(int uid, int cid) {
            object[] results = this.Invoke("GetOptAttrib", new object[] {
                        uid,
                        cid});
            return ((OptimizingGroupListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddOptAttrib", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntResponse AddOptAttrib(int uid, OptAttrib attrib, int cid) {
            object[] results = this.Invoke("AddOptAttrib", new object[] {
                        uid,
                        attrib,
                        cid});
            return ((IntResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelOptAttrib", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntResponse DelOptAttrib(int uid, OptAttrib attrib, int cid) {
            object[] results = this.Invoke("DelOptAttrib", new object[] {
                        uid,
                        attrib,
                        cid});
            return ((IntResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddOptKw", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntListResponse AddOptKw(int uid, Keyword[] kwArray, int cid) {
            object[] results = this.Invoke("AddOptKw", new object[] {
                        uid,
                        kwArray,
                        cid});
            return ((IntListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelOptKw", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntListResponse DelOptKw(int uid, Keyword[] kwArray, int cid) {
            object[] results = this.Invoke("DelOptKw", new object[] {
                        uid,
                        kwArray,
                        cid});
            return ((IntListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddOptIdea", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntListResponse AddOptIdea(int uid, Idea[] ideaArray, int cid) {
            object[] results = this.Invoke("AddOptIdea", new object[] {
                        uid,
                        ideaArray,
                        cid});
            return ((IntListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelOptIdea", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntListResponse DelOptIdea(int cid, int uid, Idea[] ideaArray) {
            object[] results = this.Invoke("DelOptIdea", new object[] {
                        cid,
                        uid,
                        ideaArray});
            return ((IntListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetKeywordSrc3_Uid", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StringListResponse GetKeywordSrc3_Uid(string[] src3Array, int cid) {
            object[] results = this.Invoke("GetKeywordSrc3_Uid", new object[] {
                        src3Array,
                        cid});
            return ((StringListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetIdeaSrc3_Uid", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StringListResponse GetIdeaSrc3_Uid(string[] src3Array, int cid) {
            object[] results = this.Invoke("GetIdeaSrc3_Uid", new object[] {
                        src3Array,
                        cid});
            return ((StringListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetKeywordByUid", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ByteResponse GetKeywordByUid(int cid, int uid) {
            object[] results = this.Invoke("GetKeywordByUid", new object[] {
                        cid,
                        uid});
            return ((ByteResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetIdeaByUid", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ByteResponse GetIdeaByUid(int cid, int uid) {
            object[] results = this.Invoke("GetIdeaByUid", new object[] {
                        cid,
                        uid});
            return ((ByteResponse)(results[0]));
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
        public string Tag;
        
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
        public string Tag;
        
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
    public partial class OptAttrib {
        
        /// <remarks/>
        public string paramname;
        
        /// <remarks/>
        public string paramvalue;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class OptimizingGroup {
        
        /// <remarks/>
        public int cid;
        
        /// <remarks/>
        public int uid;
        
        /// <remarks/>
        public int lv;
        
        /// <remarks/>
        public string paramname;
        
        /// <remarks/>
        public string paramvalue;
        
        /// <remarks/>
        public int type;
        
        /// <remarks/>
        public int st;
        
        /// <remarks/>
        public int delflag;
        
        /// <remarks/>
        public string createtime;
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ByteResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OptimizingGroupListResponse))]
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
    public partial class ByteResponse : BaseResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] value;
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
    public partial class IntListResponse : BaseResponse {
        
        /// <remarks/>
        public int[] value;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class IntResponse : BaseResponse {
        
        /// <remarks/>
        public int value;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class OptimizingGroupListResponse : BaseResponse {
        
        /// <remarks/>
        public OptimizingGroup[] value;
    }
}

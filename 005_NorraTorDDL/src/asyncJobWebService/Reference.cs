// Client proxy of the outside AsyncJobWebServiceV2 service (no part of the project serves it), generated with
// `wsdl -fields -n:NorraTor.DDL.asyncJobWebService` from a description of the methods and types the data
// sources call, written from those callers.
namespace NorraTor.DDL.asyncJobWebService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="AsyncJobWebServiceV2Soap", Namespace="http://tempuri.org/")]
    public partial class AsyncJobWebServiceV2 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        public MySoapHeader MySoapHeaderValue;

        /// <remarks/>
        public AsyncJobWebServiceV2() {
            this.Url = "http://127.0.0.1:8093/AsyncJobWebServiceV2.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetJobStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AsyncJobStatusResponse GetJobStatus(int jobId, int cid) {
            object[] results = this.Invoke("GetJobStatus", new object[] {
                        jobId,
                        cid});
            return ((AsyncJobStatusResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUrl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AsyncUrlResponse GetUrl(int jobId, int cid) {
            object[] results = this.Invoke("GetUrl", new object[] {
                        jobId,
                        cid});
            return ((AsyncUrlResponse)(results[0]));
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
        public string Username;
        
        /// <remarks/>
        public int ProductId;
        
        /// <remarks/>
        public string Token;
        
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
    public partial class AsyncUrlResponse {
        
        /// <remarks/>
        public int status;
        
        /// <remarks/>
        public WebServiceError[] errors;
        
        /// <remarks/>
        public string Url;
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class JobStatus {
        
        /// <remarks/>
        public int jobId;
        
        /// <remarks/>
        public JobStatusCode statusCode;
        
        /// <remarks/>
        public string error;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum JobStatusCode {
        
        /// <remarks/>
        WAIT,
        
        /// <remarks/>
        RUNNING,
        
        /// <remarks/>
        SUCCESS,
        
        /// <remarks/>
        FAIL,
        
        /// <remarks/>
        NotEXIST,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AsyncJobStatusResponse {
        
        /// <remarks/>
        public int status;
        
        /// <remarks/>
        public WebServiceError[] errors;
        
        /// <remarks/>
        public JobStatus JobStatus;
    }
}

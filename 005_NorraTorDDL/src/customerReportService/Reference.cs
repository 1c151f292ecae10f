// Client proxy of 018's CustomerReportService.asmx (018_CustomerReportWebServiceV4), generated with
// `wsdl -fields -n:NorraTor.DDL.customerReportService` from the service's description (its web method signatures)
// and trimmed to the methods that the data sources call.
namespace NorraTor.DDL.customerReportService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="CustomerReportServiceSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseResponse))]
    public partial class CustomerReportService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        public MySoapHeader MySoapHeaderValue;

        /// <remarks/>
        public CustomerReportService() {
            this.Url = "http://127.0.0.1:8018/CustomerReportService.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZipCostAndRev", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ByteResponse GetZipCostAndRev(ReportOption option, int cid) {
            object[] results = this.Invoke("GetZipCostAndRev", new object[] {
                        option,
                        cid});
            return ((ByteResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZipSearchWord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ByteResponse GetZipSearchWord(ReportOption option, int cid) {
            object[] results = this.Invoke("GetZipSearchWord", new object[] {
                        option,
                        cid});
            return ((ByteResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetKWAnalysisData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ByteResponse GetKWAnalysisData(AnalysisOption analysisoption, int cid) {
            object[] results = this.Invoke("GetKWAnalysisData", new object[] {
                        analysisoption,
                        cid});
            return ((ByteResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetKWValidData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ByteResponse GetKWValidData(int[] accidArray, System.DateTime StartDate, System.DateTime EndDate, int cid) {
            object[] results = this.Invoke("GetKWValidData", new object[] {
                        accidArray,
                        StartDate,
                        EndDate,
                        cid});
            return ((ByteResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUpdateTime", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateTimeInfoListResponse GetUpdateTime(UpdateTimeInfo[] updateList, int cid) {
            object[] results = this.Invoke("GetUpdateTime", new object[] {
                        updateList,
                        cid});
            return ((UpdateTimeInfoListResponse)(results[0]));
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
    public partial class AnalysisOption {
        
        /// <remarks/>
        public int device;
        
        /// <remarks/>
        public STAT_TYPE reportStatType;
        
        /// <remarks/>
        public System.DateTime startDate;
        
        /// <remarks/>
        public System.DateTime endDate;
        
        /// <remarks/>
        public int[] accidList;
        
        /// <remarks/>
        public bool isgroupbyaccid;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum STAT_TYPE {
        
        /// <remarks/>
        QS,
        
        /// <remarks/>
        MATCHTYPE,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UpdateTimeInfo {
        
        /// <remarks/>
        public int cid;
        
        /// <remarks/>
        public int accid;
        
        /// <remarks/>
        public int device;
        
        /// <remarks/>
        public System.DateTime rptDate;
        
        /// <remarks/>
        public System.DateTime updateTime;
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateTimeInfoListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ByteResponse))]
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
    public partial class UpdateTimeInfoListResponse : BaseResponse {
        
        /// <remarks/>
        public UpdateTimeInfo[] value;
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
    public partial class ReportOption {
        
        /// <remarks/>
        public int device;
        
        /// <remarks/>
        public int accid;
        
        /// <remarks/>
        public int uid;
        
        /// <remarks/>
        public STAT_LEVEL reportStatLevel;
        
        /// <remarks/>
        public STAT_LEVEL reportOptSetStatLevel;
        
        /// <remarks/>
        public TIME_LEVEL reportTimeLevel;
        
        /// <remarks/>
        public System.DateTime startDate;
        
        /// <remarks/>
        public System.DateTime endDate;
        
        /// <remarks/>
        public string[] src1FilterList;
        
        /// <remarks/>
        public string[] src2FilterList;
        
        /// <remarks/>
        public string[] src3FilterList;
        
        /// <remarks/>
        public string[] ideaFilterList;
        
        /// <remarks/>
        public string[] des4FilterList;
        
        /// <remarks/>
        public string[] des5FilterList;
        
        /// <remarks/>
        public int revDateMode;
        
        /// <remarks/>
        public int matchType;
        
        /// <remarks/>
        public string[] attriSet;
        
        /// <remarks/>
        public int[] accidList;
        
        /// <remarks/>
        public int[] uidList;
        
        /// <remarks/>
        public string[] mediaIdList;
        
        /// <remarks/>
        public string[] channelIdList;
        
        /// <remarks/>
        public string[] columnList;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum STAT_LEVEL {
        
        /// <remarks/>
        ACCID,
        
        /// <remarks/>
        AD1,
        
        /// <remarks/>
        AD2,
        
        /// <remarks/>
        AD3,
        
        /// <remarks/>
        UID,
        
        /// <remarks/>
        IDEA,
        
        /// <remarks/>
        SEARCHWORD,
        
        /// <remarks/>
        MEDIA,
        
        /// <remarks/>
        CHANNEL,
        
        /// <remarks/>
        UIDKEYWORD,
        
        /// <remarks/>
        UIDIDEA,
        
        /// <remarks/>
        FEED,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum TIME_LEVEL {
        
        /// <remarks/>
        DAY,
        
        /// <remarks/>
        WEEK,
        
        /// <remarks/>
        MONTH,
        
        /// <remarks/>
        SUM,
        
        /// <remarks/>
        WEEK2,
    }
}

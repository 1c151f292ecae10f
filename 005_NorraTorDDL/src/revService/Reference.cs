// Client proxy of 018's RevWebService.asmx (018_CustomerReportWebServiceV4), generated with
// `wsdl -fields -n:NorraTor.DDL.revService` from the service's description (its web method signatures)
// and trimmed to the methods that the data sources call.
namespace NorraTor.DDL.revService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="RevWebServiceSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseResponse))]
    public partial class RevWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        public MySoapHeader MySoapHeaderValue;

        /// <remarks/>
        public RevWebService() {
            this.Url = "http://127.0.0.1:8018/RevWebService.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZipTrackingEvent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ByteResponse GetZipTrackingEvent(System.DateTime startTime, System.DateTime endTime, int[] eid, int cid, int device) {
            object[] results = this.Invoke("GetZipTrackingEvent", new object[] {
                        startTime,
                        endTime,
                        eid,
                        cid,
                        device});
            return ((ByteResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZipTrackingEventRouteV1", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ByteResponse GetZipTrackingEventRouteV1(System.DateTime startTime, System.DateTime endTime, int[] eid, int cid, int device) {
            object[] results = this.Invoke("GetZipTrackingEventRouteV1", new object[] {
                        startTime,
                        endTime,
                        eid,
                        cid,
                        device});
            return ((ByteResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZipRevRoute", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ByteResponse GetZipRevRoute(ReportOption option, int cid) {
            object[] results = this.Invoke("GetZipRevRoute", new object[] {
                        option,
                        cid});
            return ((ByteResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRevDef", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RevDefListResponse GetRevDef(int cid) {
            object[] results = this.Invoke("GetRevDef", new object[] {
                        cid});
            return ((RevDefListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRevDetailDef", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NewRevDetailDefListResponse GetRevDetailDef(int cid) {
            object[] results = this.Invoke("GetRevDetailDef", new object[] {
                        cid});
            return ((NewRevDetailDefListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRevMinUpdateTimeByDate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateTimeInfoListResponse GetRevMinUpdateTimeByDate(UpdateTimeInfo[] updateList, int cid) {
            object[] results = this.Invoke("GetRevMinUpdateTimeByDate", new object[] {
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
    public partial class NewRevDetailDef {
        
        /// <remarks/>
        public int eid;
        
        /// <remarks/>
        public string ename;
        
        /// <remarks/>
        public string evtp1;
        
        /// <remarks/>
        public string evtp2;
        
        /// <remarks/>
        public string evtp3;
        
        /// <remarks/>
        public string evtp4;
        
        /// <remarks/>
        public string valtype1;
        
        /// <remarks/>
        public string valtype2;
        
        /// <remarks/>
        public string valtype3;
        
        /// <remarks/>
        public string valtype4;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RevDef {
        
        /// <remarks/>
        public int revIndex;
        
        /// <remarks/>
        public int eid;
        
        /// <remarks/>
        public string name;
        
        /// <remarks/>
        public string cal;
        
        /// <remarks/>
        public string evtName;
        
        /// <remarks/>
        public string valtype;
        
        /// <remarks/>
        public int type;
        
        /// <remarks/>
        public string pname;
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NewRevDetailDefListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RevDefListResponse))]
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
    public partial class NewRevDetailDefListResponse : BaseResponse {
        
        /// <remarks/>
        public NewRevDetailDef[] value;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RevDefListResponse : BaseResponse {
        
        /// <remarks/>
        public RevDef[] value;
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
}

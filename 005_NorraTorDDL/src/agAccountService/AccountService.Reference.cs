// Client proxy of 018's AccountService.asmx (018_CustomerReportWebServiceV4), generated with
// `wsdl -fields -n:NorraTor.DDL.agAccountService` from the service's description (its web method signatures)
// and trimmed to the methods that the data sources call.
namespace NorraTor.DDL.agAccountService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="AccountServiceSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseResponse))]
    public partial class AccountService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        public MySoapHeader MySoapHeaderValue;

        /// <remarks/>
        public AccountService() {
            this.Url = "http://127.0.0.1:8018/AccountService.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllMedia", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Media[] GetAllMedia() {
            object[] results = this.Invoke("GetAllMedia", new object[0]);
            return ((Media[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllChannel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Channel[] GetAllChannel() {
            object[] results = this.Invoke("GetAllChannel", new object[0]);
            return ((Channel[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Kuduable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntResponse Kuduable(int cid) {
            object[] results = this.Invoke("Kuduable", new object[] {
                        cid});
            return ((IntResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllAccountEncrypted", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AccountListResponse GetAllAccountEncrypted(int cid) {
            object[] results = this.Invoke("GetAllAccountEncrypted", new object[] {
                        cid});
            return ((AccountListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAccountsFromKudu", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AccountListResponse GetAccountsFromKudu(int cid, int[] mediaids, int[] channelids, int pause) {
            object[] results = this.Invoke("GetAccountsFromKudu", new object[] {
                        cid,
                        mediaids,
                        channelids,
                        pause});
            return ((AccountListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddSearchAndNetWorkAccount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AccountListResponse AddSearchAndNetWorkAccount(Account account) {
            object[] results = this.Invoke("AddSearchAndNetWorkAccount", new object[] {
                        account});
            return ((AccountListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddAccountV2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AccountListResponse AddAccountV2(Account account) {
            object[] results = this.Invoke("AddAccountV2", new object[] {
                        account});
            return ((AccountListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustomerSettings", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CustomerSettingResponse GetCustomerSettings(int cid) {
            object[] results = this.Invoke("GetCustomerSettings", new object[] {
                        cid});
            return ((CustomerSettingResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAGDefaultAccountEncrypted", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AccountListResponse GetAGDefaultAccountEncrypted(int mediaid, int channelid, int cid) {
            object[] results = this.Invoke("GetAGDefaultAccountEncrypted", new object[] {
                        mediaid,
                        channelid,
                        cid});
            return ((AccountListResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateAccount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntResponse UpdateAccount(Account account) {
            object[] results = this.Invoke("UpdateAccount", new object[] {
                        account});
            return ((IntResponse)(results[0]));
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
    public partial class CustomerSetting {
        
        /// <remarks/>
        public int cid;
        
        /// <remarks/>
        public bool useAgTracking;
        
        /// <remarks/>
        public string agTrackingEntry;
        
        /// <remarks/>
        public bool useLocalAccount;
        
        /// <remarks/>
        public int useClickMode;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Account {
        
        /// <remarks/>
        public string Realaccname;
        
        /// <remarks/>
        public int Id;
        
        /// <remarks/>
        public int Cid;
        
        /// <remarks/>
        public int Accid;
        
        /// <remarks/>
        public string AccName;
        
        /// <remarks/>
        public string AccPass;
        
        /// <remarks/>
        public string Token;
        
        /// <remarks/>
        public string DevToken;
        
        /// <remarks/>
        public int MediaId;
        
        /// <remarks/>
        public int ChannelId;
        
        /// <remarks/>
        public string ClientId;
        
        /// <remarks/>
        public string MccName;
        
        /// <remarks/>
        public string MccPass;
        
        /// <remarks/>
        public string MccClientId;
        
        /// <remarks/>
        public float Budget;
        
        /// <remarks/>
        public float Balance;
        
        /// <remarks/>
        public int ErrCode;
        
        /// <remarks/>
        public string ErrMsg;
        
        /// <remarks/>
        public int Pause;
        
        /// <remarks/>
        public int DeleteFlag;
        
        /// <remarks/>
        public string BudgetOfflineTime;
        
        /// <remarks/>
        public System.DateTime CheckTime;
        
        /// <remarks/>
        public int Quota;
        
        /// <remarks/>
        public System.DateTime CreateTime;
        
        /// <remarks/>
        public System.DateTime UpdateTime;
        
        /// <remarks/>
        public string PwdQuestion;
        
        /// <remarks/>
        public string PwdAnswer;
        
        /// <remarks/>
        public string PwdMobile;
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerSettingResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccountListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntResponse))]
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
    public partial class CustomerSettingResponse : BaseResponse {
        
        /// <remarks/>
        public CustomerSetting value;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AccountListResponse : BaseResponse {
        
        /// <remarks/>
        public Account[] value;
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
    public partial class Channel {
        
        /// <remarks/>
        public int Id;
        
        /// <remarks/>
        public int ChannelId;
        
        /// <remarks/>
        public int MediaId;
        
        /// <remarks/>
        public string ChannelName;
        
        /// <remarks/>
        public int ChannelTypeId;
        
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
    public partial class Media {
        
        /// <remarks/>
        public int Id;
        
        /// <remarks/>
        public int MediaId;
        
        /// <remarks/>
        public string MediaName;
        
        /// <remarks/>
        public System.DateTime CreateTime;
        
        /// <remarks/>
        public System.DateTime UpdateTime;
    }
}

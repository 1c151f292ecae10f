// Client proxy of 016's AGRuleService.asmx (016_AGTaskWebService), generated with `wsdl -fields -n:NorraTor.DDL.agRuleService` from the service description
// and trimmed to the methods and types that the data sources call.
namespace NorraTor.DDL.agRuleService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="AGRuleServiceSoap", Namespace="http://tempuri.org/")]
    public partial class AGRuleService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        /// <remarks/>
        public AGRuleService() {
            this.Url = "http://127.0.0.1:8016/AGRuleService.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllAGSchema", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetAllAGSchema(AuthHeader header) {
            object[] results = this.Invoke("GetAllAGSchema", new object[] {
                        header});
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddAGSchema", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddAGSchema(AuthHeader header, AGSchema agschema) {
            object[] results = this.Invoke("AddAGSchema", new object[] {
                        header,
                        agschema});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownLoadfileDataZip", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownLoadfileDataZip(AuthHeader header, string userName, string schemaKey) {
            object[] results = this.Invoke("DownLoadfileDataZip", new object[] {
                        header,
                        userName,
                        schemaKey});
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpLoadfileData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpLoadfileData(AuthHeader header, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, string fileName) {
            object[] results = this.Invoke("UpLoadfileData", new object[] {
                        header,
                        data,
                        fileName});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetServiceVer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public float GetServiceVer(AuthHeader header, string name) {
            object[] results = this.Invoke("GetServiceVer", new object[] {
                        header,
                        name});
            return ((float)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetName(AuthHeader header, string schemaKey) {
            object[] results = this.Invoke("GetName", new object[] {
                        header,
                        schemaKey});
            return ((string)(results[0]));
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AuthHeader {
        
        /// <remarks/>
        public string userid;
        
        /// <remarks/>
        public string password;
        
        /// <remarks/>
        public string version;
        
        /// <remarks/>
        public int systemid;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGCondition {
        
        /// <remarks/>
        public int ID;
        
        /// <remarks/>
        public string SchemaKey;
        
        /// <remarks/>
        public string RuleKey;
        
        /// <remarks/>
        public string TimeLevel;
        
        /// <remarks/>
        public string Target;
        
        /// <remarks/>
        public string LogicSymbol;
        
        /// <remarks/>
        public string TargetValue;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGRule {
        
        /// <remarks/>
        public int ID;
        
        /// <remarks/>
        public string SchemaKey;
        
        /// <remarks/>
        public string RuleKey;
        
        /// <remarks/>
        public string Name;
        
        /// <remarks/>
        public string ConditionType;
        
        /// <remarks/>
        public string OprType;
        
        /// <remarks/>
        public string BidType;
        
        /// <remarks/>
        public string BidValue;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")]
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public string[][] Scope;
        
        /// <remarks/>
        public AGCondition[] AllConditions;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGSchema {
        
        /// <remarks/>
        public int ID;
        
        /// <remarks/>
        public int CID;
        
        /// <remarks/>
        public string SchemaKey;
        
        /// <remarks/>
        public System.DateTime UpdateTime;
        
        /// <remarks/>
        public System.DateTime CreateTime;
        
        /// <remarks/>
        public string Name;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")]
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public string[][] Scope;
        
        /// <remarks/>
        public AGRule[] AllRules;
        
        /// <remarks/>
        public int ScopeCount;
        
        /// <remarks/>
        public int RuleCount;
        
        /// <remarks/>
        public float Version;
        
        /// <remarks/>
        public string Status;
        
        /// <remarks/>
        public int Modified;
    }
}

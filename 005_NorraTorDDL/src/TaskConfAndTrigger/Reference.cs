// Client proxy of the outside TaskConfAndTrigger service (no part of the project serves it), generated with
// `wsdl -fields -n:NorraTor.DDL.TaskConfAndTrigger` from a description of the methods and types the data
// sources call, written from those callers.
namespace NorraTor.DDL.TaskConfAndTrigger {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="TaskConfAndTriggerSoap", Namespace="http://tempuri.org/")]
    public partial class TaskConfAndTrigger : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        public MySoapHeader MySoapHeaderValue;

        /// <remarks/>
        public TaskConfAndTrigger() {
            this.Url = "http://127.0.0.1:8095/TaskConfAndTrigger.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTaskConfigWithTriggerListListByCid", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TaskConfWithTriggerList[] GetTaskConfigWithTriggerListListByCid(int cid) {
            object[] results = this.Invoke("GetTaskConfigWithTriggerListListByCid", new object[] {
                        cid});
            return ((TaskConfWithTriggerList[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTaskConfWithTriggerList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TaskConfWithTriggerList GetTaskConfWithTriggerList(string taskKey, int cid) {
            object[] results = this.Invoke("GetTaskConfWithTriggerList", new object[] {
                        taskKey,
                        cid});
            return ((TaskConfWithTriggerList)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TaskConfStatusChange", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int TaskConfStatusChange(string taskKey, int cid, int status) {
            object[] results = this.Invoke("TaskConfStatusChange", new object[] {
                        taskKey,
                        cid,
                        status});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTaskConf", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateTaskConf(TaskConfigItem taskConf, int cid) {
            object[] results = this.Invoke("UpdateTaskConf", new object[] {
                        taskConf,
                        cid});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTrigger", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateTrigger(TriggerItem trigger, int cid) {
            object[] results = this.Invoke("UpdateTrigger", new object[] {
                        trigger,
                        cid});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddTaskConf", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddTaskConf(TaskConfigItem taskConf, TriggerItem[] triggers, int cid) {
            object[] results = this.Invoke("AddTaskConf", new object[] {
                        taskConf,
                        triggers,
                        cid});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetInputUrl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetInputUrl(int cid) {
            object[] results = this.Invoke("GetInputUrl", new object[] {
                        cid});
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
    public partial class MySoapHeader : System.Web.Services.Protocols.SoapHeader {
        
        /// <remarks/>
        public string Username;
        
        /// <remarks/>
        public string Password;
        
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
    public partial class TriggerItem {
        
        /// <remarks/>
        public SchedKey Trkey;
        
        /// <remarks/>
        public int Type;
        
        /// <remarks/>
        public string Cronexp;
        
        /// <remarks/>
        public int Misfireinstruction;
        
        /// <remarks/>
        public int Status;
        
        /// <remarks/>
        public System.DateTime StartTime;
        
        /// <remarks/>
        public System.DateTime EndTime;
        
        /// <remarks/>
        public System.DateTime PrevFireTime;
        
        /// <remarks/>
        public System.DateTime NextFireTime;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SchedKey {
        
        /// <remarks/>
        public int AccId;
        
        /// <remarks/>
        public int KeyType;
        
        /// <remarks/>
        public string KeyStr;
        
        /// <remarks/>
        public string Name;
        
        /// <remarks/>
        public int GroupId;
        
        /// <remarks/>
        public int AppId;
        
        /// <remarks/>
        public int Cid;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskConfWithTriggerList))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TaskConfigItem {
        
        /// <remarks/>
        public string Jobkey;
        
        /// <remarks/>
        public string ParamStr;
        
        /// <remarks/>
        public string InputFileUrl;
        
        /// <remarks/>
        public int Status;
        
        /// <remarks/>
        public SchedKey TaskConfKey;
        
        /// <remarks/>
        public string Description;
        
        /// <remarks/>
        public string CusP1;
        
        /// <remarks/>
        public string CusP2;
        
        /// <remarks/>
        public string CusP3;
        
        /// <remarks/>
        public int Timeout;
        
        /// <remarks/>
        public System.DateTime CreateTime;
        
        /// <remarks/>
        public System.DateTime UpdateTime;
        
        /// <remarks/>
        public int RetryCount;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TaskConfWithTriggerList : TaskConfigItem {
        
        /// <remarks/>
        public TriggerItem[] triggerlist;
    }
}

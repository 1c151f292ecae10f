// Client proxy of 016's TaskService.asmx (016_AGTaskWebService, AGTaskManager), generated with `wsdl -fields -n:NorraTor.DDL.TaskService` from the service description
// and trimmed to the methods and types that the data sources call.
namespace NorraTor.DDL.TaskService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="TaskServiceSoap", Namespace="http://tempuri.org/")]
    public partial class TaskService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        /// <remarks/>
        public TaskService() {
            this.Url = "http://127.0.0.1:8016/TaskService.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAGTaskGroupData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AGTaskGroup[] GetAGTaskGroupData(AuthHeader header) {
            object[] results = this.Invoke("GetAGTaskGroupData", new object[] {
                        header});
            return ((AGTaskGroup[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllTaskInfoData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AGTaskInfo GetAllTaskInfoData(AuthHeader header, string taskID) {
            object[] results = this.Invoke("GetAllTaskInfoData", new object[] {
                        header,
                        taskID});
            return ((AGTaskInfo)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddTaskInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddTaskInfo(AuthHeader header, AGTaskInfo agTaskInfo) {
            object[] results = this.Invoke("AddTaskInfo", new object[] {
                        header,
                        agTaskInfo});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTaskInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateTaskInfo(AuthHeader header, AGTaskInfo agTaskInfo) {
            object[] results = this.Invoke("UpdateTaskInfo", new object[] {
                        header,
                        agTaskInfo});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddTaskGroup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddTaskGroup(AuthHeader header, AGTaskGroup agTaskGroup) {
            object[] results = this.Invoke("AddTaskGroup", new object[] {
                        header,
                        agTaskGroup});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTaskGroup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateTaskGroup(AuthHeader header, AGTaskGroup agTaskGroup) {
            object[] results = this.Invoke("UpdateTaskGroup", new object[] {
                        header,
                        agTaskGroup});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTaskGroupPause", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateTaskGroupPause(AuthHeader header, int id, int pause) {
            object[] results = this.Invoke("UpdateTaskGroupPause", new object[] {
                        header,
                        id,
                        pause});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelTaskGroup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DelTaskGroup(AuthHeader header, int id, string taskIDs) {
            object[] results = this.Invoke("DelTaskGroup", new object[] {
                        header,
                        id,
                        taskIDs});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddTaskScheduleConfig", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddTaskScheduleConfig(AuthHeader header, AGTaskScheduleConfig agTaskScheduleConfig) {
            object[] results = this.Invoke("AddTaskScheduleConfig", new object[] {
                        header,
                        agTaskScheduleConfig});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTaskScheduleConfig", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateTaskScheduleConfig(AuthHeader header, AGTaskScheduleConfig agTaskScheduleConfig) {
            object[] results = this.Invoke("UpdateTaskScheduleConfig", new object[] {
                        header,
                        agTaskScheduleConfig});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelTaskScheduleConfig", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DelTaskScheduleConfig(AuthHeader header, int id) {
            object[] results = this.Invoke("DelTaskScheduleConfig", new object[] {
                        header,
                        id});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAGTaskResultData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AGTaskResult[] GetAGTaskResultData(AuthHeader header, string taskID) {
            object[] results = this.Invoke("GetAGTaskResultData", new object[] {
                        header,
                        taskID});
            return ((AGTaskResult[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReadRusultFileData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ReadRusultFileData(AuthHeader header, string fileName) {
            object[] results = this.Invoke("ReadRusultFileData", new object[] {
                        header,
                        fileName});
            return ((byte[])(results[0]));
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
    public partial class AGTaskResult {
        
        /// <remarks/>
        public int ID;
        
        /// <remarks/>
        public string TaskID;
        
        /// <remarks/>
        public System.DateTime UpdateTime;
        
        /// <remarks/>
        public string Result;
        
        /// <remarks/>
        public string FileName;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGTaskScheduleConfig {
        
        /// <remarks/>
        public int ID;
        
        /// <remarks/>
        public string TaskID;
        
        /// <remarks/>
        public string TaskBegin;
        
        /// <remarks/>
        public string TaskEnd;
        
        /// <remarks/>
        public string RunType;
        
        /// <remarks/>
        public System.DateTime OneTimeBeginDate;
        
        /// <remarks/>
        public System.DateTime OneTimeEndDate;
        
        /// <remarks/>
        public string RecurringTimeLevel;
        
        /// <remarks/>
        public string RecurringDate;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGTaskInfo {
        
        /// <remarks/>
        public int ID;
        
        /// <remarks/>
        public int CID;
        
        /// <remarks/>
        public string TaskID;
        
        /// <remarks/>
        public string TaskName;
        
        /// <remarks/>
        public string TaskType;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")]
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public string[][] Detail;
        
        /// <remarks/>
        public AGTaskScheduleConfig[] AllTaskTime;
        
        /// <remarks/>
        public string Status;
        
        /// <remarks/>
        public int Pause;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGTaskGroup {
        
        /// <remarks/>
        public int ID;
        
        /// <remarks/>
        public int CID;
        
        /// <remarks/>
        public string TaskName;
        
        /// <remarks/>
        public string TaskIDs;
        
        /// <remarks/>
        public string GroupNames;
        
        /// <remarks/>
        public System.DateTime BeginTime;
        
        /// <remarks/>
        public int Pause;
        
        /// <remarks/>
        public System.DateTime EndTime;
        
        /// <remarks/>
        public int OprType;
    }
}

namespace CustomerReportWebServiceV4.TaskSchedService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TaskConfigItem {
        
        private string jobkeyField;
        
        private string paramStrField;
        
        private string inputFileUrlField;
        
        private int statusField;
        
        private SchedKey taskConfKeyField;
        
        private string descriptionField;
        
        private string cusP1Field;
        
        private string cusP2Field;
        
        private string cusP3Field;
        
        private int timeoutField;
        
        private System.DateTime createTimeField;
        
        private System.DateTime updateTimeField;
        
        private int retryCountField;
        
        public string Jobkey {
            get {
                return this.jobkeyField;
            }
            set {
                this.jobkeyField = value;
            }
        }
        
        public string ParamStr {
            get {
                return this.paramStrField;
            }
            set {
                this.paramStrField = value;
            }
        }
        
        public string InputFileUrl {
            get {
                return this.inputFileUrlField;
            }
            set {
                this.inputFileUrlField = value;
            }
        }
        
        public int Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public SchedKey TaskConfKey {
            get {
                return this.taskConfKeyField;
            }
            set {
                this.taskConfKeyField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string CusP1 {
            get {
                return this.cusP1Field;
            }
            set {
                this.cusP1Field = value;
            }
        }
        
        public string CusP2 {
            get {
                return this.cusP2Field;
            }
            set {
                this.cusP2Field = value;
            }
        }
        
        public string CusP3 {
            get {
                return this.cusP3Field;
            }
            set {
                this.cusP3Field = value;
            }
        }
        
        public int Timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
        
        public System.DateTime CreateTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
        
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        public int RetryCount {
            get {
                return this.retryCountField;
            }
            set {
                this.retryCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class SchedKey {
        
        private int accIdField;
        
        private int keyTypeField;
        
        private string keyStrField;
        
        private string nameField;
        
        private int groupIdField;
        
        private int appIdField;
        
        private int cidField;

        public int AccId {
            get {
                return this.accIdField;
            }
            set {
                this.accIdField = value;
            }
        }
        
        public int KeyType {
            get {
                return this.keyTypeField;
            }
            set {
                this.keyTypeField = value;
            }
        }
        
        public string KeyStr {
            get {
                return this.keyStrField;
            }
            set {
                this.keyStrField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public int GroupId {
            get {
                return this.groupIdField;
            }
            set {
                this.groupIdField = value;
            }
        }
        
        public int AppId {
            get {
                return this.appIdField;
            }
            set {
                this.appIdField = value;
            }
        }
        
        public int Cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class AccountType {
        
        private long idField;
        
        private int cidField;
        
        private int accidField;
        
        private int mediaidField;
        
        private int channelidField;

        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        public int accid {
            get {
                return this.accidField;
            }
            set {
                this.accidField = value;
            }
        }
        
        public int mediaid {
            get {
                return this.mediaidField;
            }
            set {
                this.mediaidField = value;
            }
        }
        
        public int channelid {
            get {
                return this.channelidField;
            }
            set {
                this.channelidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TaskResult {
        
        private int cidField;
        
        private int accidField;
        
        private int statusField;
        
        private string errmsgField;
        
        private System.DateTime completeTimeField;

        public int Cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        public int Accid {
            get {
                return this.accidField;
            }
            set {
                this.accidField = value;
            }
        }
        
        public int Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string Errmsg {
            get {
                return this.errmsgField;
            }
            set {
                this.errmsgField = value;
            }
        }
        
        public System.DateTime CompleteTime {
            get {
                return this.completeTimeField;
            }
            set {
                this.completeTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class AppItem {
        
        private int appIdField;
        
        private string appNameField;
        
        private System.DateTime creatTimeField;
        
        private System.DateTime upDateTimeField;

        public int AppId {
            get {
                return this.appIdField;
            }
            set {
                this.appIdField = value;
            }
        }
        
        public string AppName {
            get {
                return this.appNameField;
            }
            set {
                this.appNameField = value;
            }
        }
        
        public System.DateTime CreatTime {
            get {
                return this.creatTimeField;
            }
            set {
                this.creatTimeField = value;
            }
        }
        
        public System.DateTime UpDateTime {
            get {
                return this.upDateTimeField;
            }
            set {
                this.upDateTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class GroupItem {
        
        private int groupIdField;
        
        private int appIdField;
        
        private string groupNameField;
        
        private int statusField;
        
        private System.DateTime creatTimeField;
        
        private System.DateTime upDateTimeField;

        public int GroupId {
            get {
                return this.groupIdField;
            }
            set {
                this.groupIdField = value;
            }
        }
        
        public int AppId {
            get {
                return this.appIdField;
            }
            set {
                this.appIdField = value;
            }
        }
        
        public string GroupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
        
        public int Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public System.DateTime CreatTime {
            get {
                return this.creatTimeField;
            }
            set {
                this.creatTimeField = value;
            }
        }
        
        public System.DateTime UpDateTime {
            get {
                return this.upDateTimeField;
            }
            set {
                this.upDateTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class JobResult {
        
        private int retCodeField;
        
        private string retMsgField;
        
        private string errMsgField;
        
        private string fileUrlField;
        
        private int abortRetryField;
        
        public int RetCode {
            get {
                return this.retCodeField;
            }
            set {
                this.retCodeField = value;
            }
        }
        
        public string RetMsg {
            get {
                return this.retMsgField;
            }
            set {
                this.retMsgField = value;
            }
        }
        
        public string ErrMsg {
            get {
                return this.errMsgField;
            }
            set {
                this.errMsgField = value;
            }
        }
        
        public string FileUrl {
            get {
                return this.fileUrlField;
            }
            set {
                this.fileUrlField = value;
            }
        }
        
        public int AbortRetry {
            get {
                return this.abortRetryField;
            }
            set {
                this.abortRetryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskHistoryInfo))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TaskItem {
        
        private SchedKey taskKeyField;
        
        private string taskConfKeyField;
        
        private string triggerKeyField;
        
        private string jobKeyField;
        
        private System.DateTime targetTimeField;
        
        private System.DateTime actualTimeField;
        
        private string taskDetailClassField;
        
        private string paramsStrField;
        
        private string cusP1Field;
        
        private string cusP2Field;
        
        private string cusP3Field;
        
        private int statusField;
        
        private JobResult resultField;
        
        private int timeoutField;
        
        private System.DateTime createTimeField;
        
        private System.DateTime updateTimeField;
        
        private string inputFileUrlField;
        
        private int retryLeftField;
        
        private System.DateTime completeTimeField;
        
        private string workerIdField;

        public SchedKey TaskKey {
            get {
                return this.taskKeyField;
            }
            set {
                this.taskKeyField = value;
            }
        }
        
        public string TaskConfKey {
            get {
                return this.taskConfKeyField;
            }
            set {
                this.taskConfKeyField = value;
            }
        }
        
        public string TriggerKey {
            get {
                return this.triggerKeyField;
            }
            set {
                this.triggerKeyField = value;
            }
        }
        
        public string JobKey {
            get {
                return this.jobKeyField;
            }
            set {
                this.jobKeyField = value;
            }
        }
        
        public System.DateTime TargetTime {
            get {
                return this.targetTimeField;
            }
            set {
                this.targetTimeField = value;
            }
        }
        
        public System.DateTime ActualTime {
            get {
                return this.actualTimeField;
            }
            set {
                this.actualTimeField = value;
            }
        }
        
        public string TaskDetailClass {
            get {
                return this.taskDetailClassField;
            }
            set {
                this.taskDetailClassField = value;
            }
        }
        
        public string ParamsStr {
            get {
                return this.paramsStrField;
            }
            set {
                this.paramsStrField = value;
            }
        }
        
        public string CusP1 {
            get {
                return this.cusP1Field;
            }
            set {
                this.cusP1Field = value;
            }
        }
        
        public string CusP2 {
            get {
                return this.cusP2Field;
            }
            set {
                this.cusP2Field = value;
            }
        }
        
        public string CusP3 {
            get {
                return this.cusP3Field;
            }
            set {
                this.cusP3Field = value;
            }
        }
        
        public int Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public JobResult Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int Timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
        
        public System.DateTime CreateTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
        
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        public string InputFileUrl {
            get {
                return this.inputFileUrlField;
            }
            set {
                this.inputFileUrlField = value;
            }
        }
        
        public int RetryLeft {
            get {
                return this.retryLeftField;
            }
            set {
                this.retryLeftField = value;
            }
        }
        
        public System.DateTime CompleteTime {
            get {
                return this.completeTimeField;
            }
            set {
                this.completeTimeField = value;
            }
        }
        
        public string WorkerId {
            get {
                return this.workerIdField;
            }
            set {
                this.workerIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TaskHistoryInfo : TaskItem {
        
        private string taskNameField;
        
        private string triggerNameField;
        
        private string groupNameField;
        
        private string appNameField;

        public string TaskName {
            get {
                return this.taskNameField;
            }
            set {
                this.taskNameField = value;
            }
        }
        
        public string TriggerName {
            get {
                return this.triggerNameField;
            }
            set {
                this.triggerNameField = value;
            }
        }
        
        public string GroupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
        
        public string AppName {
            get {
                return this.appNameField;
            }
            set {
                this.appNameField = value;
            }
        }
    }
}

// Client proxy of the maker's TaskSchedWebService (SOAP, http://tempuri.org/): the task scheduler's
// task configurations, triggers and trigger dependencies. As a web reference generates it, with the
// methods and types that AccountManager.CommonReportTaskConfig.cs and AccountManager.TaskConfigAdd.cs
// use. Address: appSetting TaskSchedWebServiceAddr.
namespace CustomerReportWebServiceV4.TaskSchedService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "TaskSchedWebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class TaskSchedWebService : SoapHttpClientProtocol
    {
        public TaskSchedWebService(string url)
        {
            this.Url = url;
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/AddTaskConfWithTriggerAndGetTrkey", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AddTaskConfWithTriggerAndGetTrkey(TaskConfigItem taskConfig, TriggerItem trigger)
        {
            object[] results = this.Invoke("AddTaskConfWithTriggerAndGetTrkey", new object[] { taskConfig, trigger });
            return (string)results[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/AddTrigDep", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddTrigDep(TriggerDependency trigDep)
        {
            object[] results = this.Invoke("AddTrigDep", new object[] { trigDep });
            return (int)results[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetTaskConfigByParam", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TaskConfigItem[] GetTaskConfigByParam(string cid, int accId, string name, int appId, int groupId, int status, string mediaName, string channelName, int start, int count)
        {
            object[] results = this.Invoke("GetTaskConfigByParam", new object[] { cid, accId, name, appId, groupId, status, mediaName, channelName, start, count });
            return (TaskConfigItem[])results[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetTriggerByTckey", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TriggerItem[] GetTriggerByTckey(string tckey)
        {
            object[] results = this.Invoke("GetTriggerByTckey", new object[] { tckey });
            return (TriggerItem[])results[0];
        }
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class TriggerItem
    {
        public SchedKey Trkey;
        public int Type;
        public string Cronexp;
        public int Misfireinstruction;
        public int Status;
        public System.DateTime StartTime;
        public System.DateTime EndTime;
        public int Dependon;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class TriggerDependency
    {
        public string PreqTrKey;
        public string DepTrKey;
        public int DepScope;
        public int TimeoutStrategy;
        public int Timeout;
        public System.DateTime CreateTime;
        public System.DateTime UpdateTime;
    }
}

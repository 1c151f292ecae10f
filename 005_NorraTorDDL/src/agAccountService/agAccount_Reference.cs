namespace NorraTor.DDL.agAccountService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Db {
        
        private int cidField;
        
        private string suffixField;
        
        /// <remarks/>
        public int Cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        /// <remarks/>
        public string Suffix {
            get {
                return this.suffixField;
            }
            set {
                this.suffixField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CustomerInfo {
        
        private string[] updateLogField;
        
        private int cidField;
        
        private string contactaddressField;
        
        private string addressField;
        
        private string companyField;
        
        private string urlField;
        
        private string cnameField;
        
        private string contactField;
        
        private string companytypeField;
        
        private string domainField;
        
        private string telephoneField;
        
        private string emailField;
        
        private System.DateTime updatetimeField;
        
        private System.DateTime createtimeField;
        
        private int agentField;
        
        private int statusField;
        
        private int modifierField;
        
        private int deleteflagField;
        
        /// <remarks/>
        public string[] updateLog {
            get {
                return this.updateLogField;
            }
            set {
                this.updateLogField = value;
            }
        }
        
        /// <remarks/>
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        /// <remarks/>
        public string contactaddress {
            get {
                return this.contactaddressField;
            }
            set {
                this.contactaddressField = value;
            }
        }
        
        /// <remarks/>
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        public string company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        /// <remarks/>
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        public string cname {
            get {
                return this.cnameField;
            }
            set {
                this.cnameField = value;
            }
        }
        
        /// <remarks/>
        public string contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
        
        /// <remarks/>
        public string companytype {
            get {
                return this.companytypeField;
            }
            set {
                this.companytypeField = value;
            }
        }
        
        /// <remarks/>
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
        
        /// <remarks/>
        public string telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
            }
        }
        
        /// <remarks/>
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime updatetime {
            get {
                return this.updatetimeField;
            }
            set {
                this.updatetimeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime createtime {
            get {
                return this.createtimeField;
            }
            set {
                this.createtimeField = value;
            }
        }
        
        /// <remarks/>
        public int agent {
            get {
                return this.agentField;
            }
            set {
                this.agentField = value;
            }
        }
        
        /// <remarks/>
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public int modifier {
            get {
                return this.modifierField;
            }
            set {
                this.modifierField = value;
            }
        }
        
        /// <remarks/>
        public int deleteflag {
            get {
                return this.deleteflagField;
            }
            set {
                this.deleteflagField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AccountV2 {
        
        private int accidField;
        
        private string accNameField;
        
        private string accPassField;
        
        private string seidField;
        
        private float balanceField;
        
        private float budgetField;
        
        private string budgetOfflineTimeField;
        
        private int channelIdField;
        
        private System.DateTime checkTimeField;
        
        private int cidField;
        
        private string clientIdField;
        
        private System.DateTime createTimeField;
        
        private int deleteFlagField;
        
        private string devTokenField;
        
        private int errCodeField;
        
        private string errMsgField;
        
        private int idField;
        
        private string mccClientIdField;
        
        private string mccNameField;
        
        private string mccPassField;
        
        private int mediaIdField;
        
        private int pauseField;
        
        private string pwdAnswerField;
        
        private string pwdMobileField;
        
        private string pwdQuestionField;
        
        private int quotaField;
        
        private string realaccnameField;
        
        private string tokenField;
        
        private System.DateTime updateTimeField;
        
        /// <remarks/>
        public int Accid {
            get {
                return this.accidField;
            }
            set {
                this.accidField = value;
            }
        }
        
        /// <remarks/>
        public string AccName {
            get {
                return this.accNameField;
            }
            set {
                this.accNameField = value;
            }
        }
        
        /// <remarks/>
        public string AccPass {
            get {
                return this.accPassField;
            }
            set {
                this.accPassField = value;
            }
        }
        
        /// <remarks/>
        public string Seid {
            get {
                return this.seidField;
            }
            set {
                this.seidField = value;
            }
        }
        
        /// <remarks/>
        public float Balance {
            get {
                return this.balanceField;
            }
            set {
                this.balanceField = value;
            }
        }
        
        /// <remarks/>
        public float Budget {
            get {
                return this.budgetField;
            }
            set {
                this.budgetField = value;
            }
        }
        
        /// <remarks/>
        public string BudgetOfflineTime {
            get {
                return this.budgetOfflineTimeField;
            }
            set {
                this.budgetOfflineTimeField = value;
            }
        }
        
        /// <remarks/>
        public int ChannelId {
            get {
                return this.channelIdField;
            }
            set {
                this.channelIdField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CheckTime {
            get {
                return this.checkTimeField;
            }
            set {
                this.checkTimeField = value;
            }
        }
        
        /// <remarks/>
        public int Cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        /// <remarks/>
        public string ClientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreateTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
        
        /// <remarks/>
        public int DeleteFlag {
            get {
                return this.deleteFlagField;
            }
            set {
                this.deleteFlagField = value;
            }
        }
        
        /// <remarks/>
        public string DevToken {
            get {
                return this.devTokenField;
            }
            set {
                this.devTokenField = value;
            }
        }
        
        /// <remarks/>
        public int ErrCode {
            get {
                return this.errCodeField;
            }
            set {
                this.errCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ErrMsg {
            get {
                return this.errMsgField;
            }
            set {
                this.errMsgField = value;
            }
        }
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string MccClientId {
            get {
                return this.mccClientIdField;
            }
            set {
                this.mccClientIdField = value;
            }
        }
        
        /// <remarks/>
        public string MccName {
            get {
                return this.mccNameField;
            }
            set {
                this.mccNameField = value;
            }
        }
        
        /// <remarks/>
        public string MccPass {
            get {
                return this.mccPassField;
            }
            set {
                this.mccPassField = value;
            }
        }
        
        /// <remarks/>
        public int MediaId {
            get {
                return this.mediaIdField;
            }
            set {
                this.mediaIdField = value;
            }
        }
        
        /// <remarks/>
        public int Pause {
            get {
                return this.pauseField;
            }
            set {
                this.pauseField = value;
            }
        }
        
        /// <remarks/>
        public string PwdAnswer {
            get {
                return this.pwdAnswerField;
            }
            set {
                this.pwdAnswerField = value;
            }
        }
        
        /// <remarks/>
        public string PwdMobile {
            get {
                return this.pwdMobileField;
            }
            set {
                this.pwdMobileField = value;
            }
        }
        
        /// <remarks/>
        public string PwdQuestion {
            get {
                return this.pwdQuestionField;
            }
            set {
                this.pwdQuestionField = value;
            }
        }
        
        /// <remarks/>
        public int Quota {
            get {
                return this.quotaField;
            }
            set {
                this.quotaField = value;
            }
        }
        
        /// <remarks/>
        public string Realaccname {
            get {
                return this.realaccnameField;
            }
            set {
                this.realaccnameField = value;
            }
        }
        
        /// <remarks/>
        public string Token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
    }
}

namespace NMSAPIV2.AdService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;

    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AdService2SOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public class AdService2 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;

        private ResHeader resHeaderValueField;

        private System.Threading.SendOrPostCallback addAdOperationCompleted;
        
        private System.Threading.SendOrPostCallback copyAdOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteAdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAdByAdIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAdByGroupIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAdIdByGroupIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback replaceAdOperationCompleted;
        
        private System.Threading.SendOrPostCallback setAdStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateAdOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        public AdService2() {
            this.Url = global::NMSAPIV2.Properties.Settings.Default.NMSAPIV2_AdService_AdService2;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public AuthHeader AuthHeaderValue {
            get {
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
            }
        }

        public ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.WebRequest webRequest = base.GetWebRequest(uri);
            webRequest.Headers.Add("UUID",this.AuthHeaderValue.clientId);
            return webRequest;
        }

        public event addAdCompletedEventHandler addAdCompleted;
        
        public event copyAdCompletedEventHandler copyAdCompleted;
        
        public event deleteAdCompletedEventHandler deleteAdCompleted;
        
        public event getAdByAdIdCompletedEventHandler getAdByAdIdCompleted;
        
        public event getAdByGroupIdCompletedEventHandler getAdByGroupIdCompleted;
        
        public event getAdIdByGroupIdCompletedEventHandler getAdIdByGroupIdCompleted;
        
        public event replaceAdCompletedEventHandler replaceAdCompleted;
        
        public event setAdStatusCompletedEventHandler setAdStatusCompleted;
        
        public event updateAdCompletedEventHandler updateAdCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/addAd", RequestElementName="addAdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public void addAd([System.Xml.Serialization.XmlElementAttribute("adTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref AdType[] adTypes) {
            object[] results = this.Invoke("addAd", new object[] {
                        adTypes});
            adTypes = ((AdType[])(results[0]));
        }
        
        public void addAdAsync(AdType[] adTypes) {
            this.addAdAsync(adTypes, null);
        }
        
        public void addAdAsync(AdType[] adTypes, object userState) {
            if ((this.addAdOperationCompleted == null)) {
                this.addAdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddAdOperationCompleted);
            }
            this.InvokeAsync("addAd", new object[] {
                        adTypes}, this.addAdOperationCompleted, userState);
        }
        
        private void OnaddAdOperationCompleted(object arg) {
            if ((this.addAdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addAdCompleted(this, new addAdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/copyAd", RequestElementName="copyAdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public string copyAd([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds, [System.Xml.Serialization.XmlElementAttribute("adIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adIds) {
            object[] results = this.Invoke("copyAd", new object[] {
                        groupIds,
                        adIds});
            return ((string)(results[0]));
        }
        
        public void copyAdAsync(long[] groupIds, long[] adIds) {
            this.copyAdAsync(groupIds, adIds, null);
        }
        
        public void copyAdAsync(long[] groupIds, long[] adIds, object userState) {
            if ((this.copyAdOperationCompleted == null)) {
                this.copyAdOperationCompleted = new System.Threading.SendOrPostCallback(this.OncopyAdOperationCompleted);
            }
            this.InvokeAsync("copyAd", new object[] {
                        groupIds,
                        adIds}, this.copyAdOperationCompleted, userState);
        }
        
        private void OncopyAdOperationCompleted(object arg) {
            if ((this.copyAdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.copyAdCompleted(this, new copyAdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/deleteAd", RequestElementName="deleteAdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public string deleteAd([System.Xml.Serialization.XmlElementAttribute("adIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adIds) {
            object[] results = this.Invoke("deleteAd", new object[] {
                        adIds});
            return ((string)(results[0]));
        }
        
        public void deleteAdAsync(long[] adIds) {
            this.deleteAdAsync(adIds, null);
        }
        
        public void deleteAdAsync(long[] adIds, object userState) {
            if ((this.deleteAdOperationCompleted == null)) {
                this.deleteAdOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteAdOperationCompleted);
            }
            this.InvokeAsync("deleteAd", new object[] {
                        adIds}, this.deleteAdOperationCompleted, userState);
        }
        
        private void OndeleteAdOperationCompleted(object arg) {
            if ((this.deleteAdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteAdCompleted(this, new deleteAdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/getAdByAdId", RequestElementName="getAdByAdIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("adTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public AdType[] getAdByAdId([System.Xml.Serialization.XmlElementAttribute("adIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adIds) {
            object[] results = this.Invoke("getAdByAdId", new object[] {
                        adIds});
            return ((AdType[])(results[0]));
        }
        
        public void getAdByAdIdAsync(long[] adIds) {
            this.getAdByAdIdAsync(adIds, null);
        }
        
        public void getAdByAdIdAsync(long[] adIds, object userState) {
            if ((this.getAdByAdIdOperationCompleted == null)) {
                this.getAdByAdIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAdByAdIdOperationCompleted);
            }
            this.InvokeAsync("getAdByAdId", new object[] {
                        adIds}, this.getAdByAdIdOperationCompleted, userState);
        }
        
        private void OngetAdByAdIdOperationCompleted(object arg) {
            if ((this.getAdByAdIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAdByAdIdCompleted(this, new getAdByAdIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/getAdByGroupId", RequestElementName="getAdByGroupIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("adTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public AdType[] getAdByGroupId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long groupId) {
            object[] results = this.Invoke("getAdByGroupId", new object[] {
                        groupId});
            return ((AdType[])(results[0]));
        }
        
        public void getAdByGroupIdAsync(long groupId) {
            this.getAdByGroupIdAsync(groupId, null);
        }
        
        public void getAdByGroupIdAsync(long groupId, object userState) {
            if ((this.getAdByGroupIdOperationCompleted == null)) {
                this.getAdByGroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAdByGroupIdOperationCompleted);
            }
            this.InvokeAsync("getAdByGroupId", new object[] {
                        groupId}, this.getAdByGroupIdOperationCompleted, userState);
        }
        
        private void OngetAdByGroupIdOperationCompleted(object arg) {
            if ((this.getAdByGroupIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAdByGroupIdCompleted(this, new getAdByGroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/getAdIdByGroupId", RequestElementName="getAdIdByGroupIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("adIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public long[] getAdIdByGroupId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long groupId) {
            object[] results = this.Invoke("getAdIdByGroupId", new object[] {
                        groupId});
            return ((long[])(results[0]));
        }
        
        public void getAdIdByGroupIdAsync(long groupId) {
            this.getAdIdByGroupIdAsync(groupId, null);
        }
        
        public void getAdIdByGroupIdAsync(long groupId, object userState) {
            if ((this.getAdIdByGroupIdOperationCompleted == null)) {
                this.getAdIdByGroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAdIdByGroupIdOperationCompleted);
            }
            this.InvokeAsync("getAdIdByGroupId", new object[] {
                        groupId}, this.getAdIdByGroupIdOperationCompleted, userState);
        }
        
        private void OngetAdIdByGroupIdOperationCompleted(object arg) {
            if ((this.getAdIdByGroupIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAdIdByGroupIdCompleted(this, new getAdIdByGroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/replaceAd", RequestElementName="replaceAdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public string replaceAd([System.Xml.Serialization.XmlElementAttribute("adIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long adId) {
            object[] results = this.Invoke("replaceAd", new object[] {
                        adIds,
                        adId});
            return ((string)(results[0]));
        }
        
        public void replaceAdAsync(long[] adIds, long adId) {
            this.replaceAdAsync(adIds, adId, null);
        }
        
        public void replaceAdAsync(long[] adIds, long adId, object userState) {
            if ((this.replaceAdOperationCompleted == null)) {
                this.replaceAdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreplaceAdOperationCompleted);
            }
            this.InvokeAsync("replaceAd", new object[] {
                        adIds,
                        adId}, this.replaceAdOperationCompleted, userState);
        }
        
        private void OnreplaceAdOperationCompleted(object arg) {
            if ((this.replaceAdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.replaceAdCompleted(this, new replaceAdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/setAdStatus", RequestElementName="setAdStatusRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string setAdStatus([System.Xml.Serialization.XmlElementAttribute("statusTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] StatusType[] statusTypes) {
            object[] results = this.Invoke("setAdStatus", new object[] {
                        statusTypes});
            return ((string)(results[0]));
        }
        
        public void setAdStatusAsync(StatusType[] statusTypes) {
            this.setAdStatusAsync(statusTypes, null);
        }
        
        public void setAdStatusAsync(StatusType[] statusTypes, object userState) {
            if ((this.setAdStatusOperationCompleted == null)) {
                this.setAdStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetAdStatusOperationCompleted);
            }
            this.InvokeAsync("setAdStatus", new object[] {
                        statusTypes}, this.setAdStatusOperationCompleted, userState);
        }
        
        private void OnsetAdStatusOperationCompleted(object arg) {
            if ((this.setAdStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setAdStatusCompleted(this, new setAdStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/updateAd", RequestElementName="updateAdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public void updateAd([System.Xml.Serialization.XmlElementAttribute("adTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref AdType[] adTypes) {
            object[] results = this.Invoke("updateAd", new object[] {
                        adTypes});
            adTypes = ((AdType[])(results[0]));
        }
        
        public void updateAdAsync(AdType[] adTypes) {
            this.updateAdAsync(adTypes, null);
        }
        
        public void updateAdAsync(AdType[] adTypes, object userState) {
            if ((this.updateAdOperationCompleted == null)) {
                this.updateAdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateAdOperationCompleted);
            }
            this.InvokeAsync("updateAd", new object[] {
                        adTypes}, this.updateAdOperationCompleted, userState);
        }
        
        private void OnupdateAdOperationCompleted(object arg) {
            if ((this.updateAdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateAdCompleted(this, new updateAdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string usernameField;
        
        private string passwordField;
        
        private string tokenField;
        
        private string targetField;
        
        private string accessTokenField;

        private string clientIDField;
        
        private int account_typeField;
        
        private bool account_typeFieldSpecified;
        
        private string actionField;
        
        public string clientId {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
            }
        }

        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        public string target {
            get {
                return this.targetField;
            }
            set {
                this.targetField = value;
            }
        }
        
        public string accessToken {
            get {
                return this.accessTokenField;
            }
            set {
                this.accessTokenField = value;
            }
        }
        
        public int account_type {
            get {
                return this.account_typeField;
            }
            set {
                this.account_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool account_typeSpecified {
            get {
                return this.account_typeFieldSpecified;
            }
            set {
                this.account_typeFieldSpecified = value;
            }
        }
        
        public string action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://api.baidu.com/sem/nms/v2")]
    public class StatusType {
        
        private long adIdField;
        
        private int statusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long adId {
            get {
                return this.adIdField;
            }
            set {
                this.adIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
}

#pragma warning disable 1591

namespace GarraVia.RemoteCrawlTaskService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CrawTaskServiceSoap", Namespace="http://talvazo.cn/")]
    public class CrawTaskService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetCrawlResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCrawlResultIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCrawlResultByIdsOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public CrawTaskService() {
            this.Url = global::GarraVia.Properties.Settings.Default.GarraVia_RemoteCrawlTaskService_CrawTaskService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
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
        
        public event GetCrawlResultCompletedEventHandler GetCrawlResultCompleted;
        
        public event GetCrawlResultIdCompletedEventHandler GetCrawlResultIdCompleted;
        
        public event GetCrawlResultByIdsCompletedEventHandler GetCrawlResultByIdsCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://talvazo.cn/GetCrawlResult", RequestNamespace="http://talvazo.cn/", ResponseNamespace="http://talvazo.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCrawlResult(KeywordRequest keywordRequest, int timeOut) {
            object[] results = this.Invoke("GetCrawlResult", new object[] {
                        keywordRequest,
                        timeOut});
            return ((string)(results[0]));
        }
        
        public void GetCrawlResultAsync(KeywordRequest keywordRequest, int timeOut) {
            this.GetCrawlResultAsync(keywordRequest, timeOut, null);
        }
        
        public void GetCrawlResultAsync(KeywordRequest keywordRequest, int timeOut, object userState) {
            if ((this.GetCrawlResultOperationCompleted == null)) {
                this.GetCrawlResultOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCrawlResultOperationCompleted);
            }
            this.InvokeAsync("GetCrawlResult", new object[] {
                        keywordRequest,
                        timeOut}, this.GetCrawlResultOperationCompleted, userState);
        }
        
        private void OnGetCrawlResultOperationCompleted(object arg) {
            if ((this.GetCrawlResultCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCrawlResultCompleted(this, new GetCrawlResultCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://talvazo.cn/GetCrawlResultId", RequestNamespace="http://talvazo.cn/", ResponseNamespace="http://talvazo.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetCrawlResultId(KeywordRequest[] keywordRequests, int timeOut) {
            object[] results = this.Invoke("GetCrawlResultId", new object[] {
                        keywordRequests,
                        timeOut});
            return ((string[])(results[0]));
        }
        
        public void GetCrawlResultIdAsync(KeywordRequest[] keywordRequests, int timeOut) {
            this.GetCrawlResultIdAsync(keywordRequests, timeOut, null);
        }
        
        public void GetCrawlResultIdAsync(KeywordRequest[] keywordRequests, int timeOut, object userState) {
            if ((this.GetCrawlResultIdOperationCompleted == null)) {
                this.GetCrawlResultIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCrawlResultIdOperationCompleted);
            }
            this.InvokeAsync("GetCrawlResultId", new object[] {
                        keywordRequests,
                        timeOut}, this.GetCrawlResultIdOperationCompleted, userState);
        }
        
        private void OnGetCrawlResultIdOperationCompleted(object arg) {
            if ((this.GetCrawlResultIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCrawlResultIdCompleted(this, new GetCrawlResultIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://talvazo.cn/GetCrawlResultByIds", RequestNamespace="http://talvazo.cn/", ResponseNamespace="http://talvazo.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeywordResult[] GetCrawlResultByIds(string[] crawlResultId) {
            object[] results = this.Invoke("GetCrawlResultByIds", new object[] {
                        crawlResultId});
            return ((KeywordResult[])(results[0]));
        }
        
        public void GetCrawlResultByIdsAsync(string[] crawlResultId) {
            this.GetCrawlResultByIdsAsync(crawlResultId, null);
        }
        
        public void GetCrawlResultByIdsAsync(string[] crawlResultId, object userState) {
            if ((this.GetCrawlResultByIdsOperationCompleted == null)) {
                this.GetCrawlResultByIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCrawlResultByIdsOperationCompleted);
            }
            this.InvokeAsync("GetCrawlResultByIds", new object[] {
                        crawlResultId}, this.GetCrawlResultByIdsOperationCompleted, userState);
        }
        
        private void OnGetCrawlResultByIdsOperationCompleted(object arg) {
            if ((this.GetCrawlResultByIdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCrawlResultByIdsCompleted(this, new GetCrawlResultByIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace NMSAPIV2.GroupConfigService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GroupConfigServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class GroupConfigService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;

        private ResHeader resHeaderValueField;

        private System.Threading.SendOrPostCallback getTargetInfoOperationCompleted;

        private System.Threading.SendOrPostCallback setTargetInfoOperationCompleted;

        private System.Threading.SendOrPostCallback getTradeSitePriceOperationCompleted;

        private System.Threading.SendOrPostCallback setTradeSitePriceOperationCompleted;

        private System.Threading.SendOrPostCallback getSiteUrlOperationCompleted;

        private System.Threading.SendOrPostCallback setSiteUrlOperationCompleted;

        private System.Threading.SendOrPostCallback getSiteConfigOperationCompleted;

        private System.Threading.SendOrPostCallback setSiteConfigOperationCompleted;

        private System.Threading.SendOrPostCallback getRegionConfigOperationCompleted;

        private System.Threading.SendOrPostCallback setRegionConfigOperationCompleted;

        private System.Threading.SendOrPostCallback getExcludeSiteOperationCompleted;

        private System.Threading.SendOrPostCallback setExcludeSiteOperationCompleted;

        private System.Threading.SendOrPostCallback getExcludeIpOperationCompleted;

        private System.Threading.SendOrPostCallback setExcludeIpOperationCompleted;

        private System.Threading.SendOrPostCallback addRtRelationOperationCompleted;

        private System.Threading.SendOrPostCallback addVtPeopleOperationCompleted;

        private System.Threading.SendOrPostCallback addSiteOperationCompleted;

        private System.Threading.SendOrPostCallback addTradeOperationCompleted;

        private System.Threading.SendOrPostCallback addRegionOperationCompleted;

        private System.Threading.SendOrPostCallback addExcludeIpOperationCompleted;

        private System.Threading.SendOrPostCallback addExcludeSiteOperationCompleted;

        private System.Threading.SendOrPostCallback deleteRtRelationOperationCompleted;

        private System.Threading.SendOrPostCallback deleteVtPeopleOperationCompleted;

        private System.Threading.SendOrPostCallback deleteSiteOperationCompleted;

        private System.Threading.SendOrPostCallback deleteTradeOperationCompleted;

        private System.Threading.SendOrPostCallback deleteRegionOperationCompleted;

        private System.Threading.SendOrPostCallback deleteExcludeIpOperationCompleted;

        private System.Threading.SendOrPostCallback deleteExcludeSiteOperationCompleted;

        private System.Threading.SendOrPostCallback getInterestInfoOperationCompleted;

        private System.Threading.SendOrPostCallback setKeywordOperationCompleted;

        private System.Threading.SendOrPostCallback getKeywordOperationCompleted;

        private System.Threading.SendOrPostCallback setInterestInfoOperationCompleted;

        private System.Threading.SendOrPostCallback addKeywordOperationCompleted;

        private System.Threading.SendOrPostCallback deleteKeywordOperationCompleted;

        private System.Threading.SendOrPostCallback addInterestInfoOperationCompleted;

        private System.Threading.SendOrPostCallback deleteInterestInfoOperationCompleted;

        private System.Threading.SendOrPostCallback addTradePriceOperationCompleted;

        private System.Threading.SendOrPostCallback deleteTradePriceOperationCompleted;

        private System.Threading.SendOrPostCallback addSitePriceOperationCompleted;

        private System.Threading.SendOrPostCallback deleteSitePriceOperationCompleted;

        private System.Threading.SendOrPostCallback setPackInfoOperationCompleted;

        private System.Threading.SendOrPostCallback getPackInfoOperationCompleted;

        private System.Threading.SendOrPostCallback addPackInfoOperationCompleted;

        private System.Threading.SendOrPostCallback deletePackInfoOperationCompleted;

        private System.Threading.SendOrPostCallback setPriceOperationCompleted;

        private System.Threading.SendOrPostCallback getPriceOperationCompleted;

        private System.Threading.SendOrPostCallback setExcludeKeywordOperationCompleted;

        private System.Threading.SendOrPostCallback getExcludeKeywordOperationCompleted;

        private System.Threading.SendOrPostCallback addExcludeKeywordOperationCompleted;

        private System.Threading.SendOrPostCallback deleteExcludeKeywordOperationCompleted;

        private System.Threading.SendOrPostCallback setExcludePeopleOperationCompleted;

        private System.Threading.SendOrPostCallback getExcludePeopleOperationCompleted;

        private System.Threading.SendOrPostCallback addExcludePeopleOperationCompleted;

        private System.Threading.SendOrPostCallback deleteExcludePeopleOperationCompleted;

        private System.Threading.SendOrPostCallback getKeywordByWordIdOperationCompleted;

        private System.Threading.SendOrPostCallback getExcludeAppOperationCompleted;

        private System.Threading.SendOrPostCallback addExcludeAppOperationCompleted;

        private System.Threading.SendOrPostCallback deleteExcludeAppOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public GroupConfigService() {
            this.Url = global::NMSAPIV2.Properties.Settings.Default.NMSAPIV2_GroupConfigService_GroupConfigService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public AuthHeader AuthHeaderValue {
            get {
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            System.Net.WebRequest req = base.GetWebRequest(uri);
            req.Headers.Add("UUID", this.AuthHeaderValue.clientId);
            return req;
        }
        
        /// <remarks/>
        public event getTargetInfoCompletedEventHandler getTargetInfoCompleted;
        
        /// <remarks/>
        public event setTargetInfoCompletedEventHandler setTargetInfoCompleted;
        
        /// <remarks/>
        public event getTradeSitePriceCompletedEventHandler getTradeSitePriceCompleted;
        
        /// <remarks/>
        public event setTradeSitePriceCompletedEventHandler setTradeSitePriceCompleted;
        
        /// <remarks/>
        public event getSiteUrlCompletedEventHandler getSiteUrlCompleted;
        
        /// <remarks/>
        public event setSiteUrlCompletedEventHandler setSiteUrlCompleted;
        
        /// <remarks/>
        public event getSiteConfigCompletedEventHandler getSiteConfigCompleted;
        
        /// <remarks/>
        public event setSiteConfigCompletedEventHandler setSiteConfigCompleted;
        
        /// <remarks/>
        public event getRegionConfigCompletedEventHandler getRegionConfigCompleted;
        
        /// <remarks/>
        public event setRegionConfigCompletedEventHandler setRegionConfigCompleted;
        
        /// <remarks/>
        public event getExcludeSiteCompletedEventHandler getExcludeSiteCompleted;
        
        /// <remarks/>
        public event setExcludeSiteCompletedEventHandler setExcludeSiteCompleted;
        
        /// <remarks/>
        public event getExcludeIpCompletedEventHandler getExcludeIpCompleted;
        
        /// <remarks/>
        public event setExcludeIpCompletedEventHandler setExcludeIpCompleted;
        
        /// <remarks/>
        public event addRtRelationCompletedEventHandler addRtRelationCompleted;
        
        /// <remarks/>
        public event addVtPeopleCompletedEventHandler addVtPeopleCompleted;
        
        /// <remarks/>
        public event addSiteCompletedEventHandler addSiteCompleted;
        
        /// <remarks/>
        public event addTradeCompletedEventHandler addTradeCompleted;
        
        /// <remarks/>
        public event addRegionCompletedEventHandler addRegionCompleted;
        
        /// <remarks/>
        public event addExcludeIpCompletedEventHandler addExcludeIpCompleted;
        
        /// <remarks/>
        public event addExcludeSiteCompletedEventHandler addExcludeSiteCompleted;
        
        /// <remarks/>
        public event deleteRtRelationCompletedEventHandler deleteRtRelationCompleted;
        
        /// <remarks/>
        public event deleteVtPeopleCompletedEventHandler deleteVtPeopleCompleted;
        
        /// <remarks/>
        public event deleteSiteCompletedEventHandler deleteSiteCompleted;
        
        /// <remarks/>
        public event deleteTradeCompletedEventHandler deleteTradeCompleted;
        
        /// <remarks/>
        public event deleteRegionCompletedEventHandler deleteRegionCompleted;
        
        /// <remarks/>
        public event deleteExcludeIpCompletedEventHandler deleteExcludeIpCompleted;
        
        /// <remarks/>
        public event deleteExcludeSiteCompletedEventHandler deleteExcludeSiteCompleted;
        
        /// <remarks/>
        public event getInterestInfoCompletedEventHandler getInterestInfoCompleted;
        
        /// <remarks/>
        public event setKeywordCompletedEventHandler setKeywordCompleted;
        
        /// <remarks/>
        public event getKeywordCompletedEventHandler getKeywordCompleted;
        
        /// <remarks/>
        public event setInterestInfoCompletedEventHandler setInterestInfoCompleted;
        
        /// <remarks/>
        public event addKeywordCompletedEventHandler addKeywordCompleted;
        
        /// <remarks/>
        public event deleteKeywordCompletedEventHandler deleteKeywordCompleted;
        
        /// <remarks/>
        public event addInterestInfoCompletedEventHandler addInterestInfoCompleted;
        
        /// <remarks/>
        public event deleteInterestInfoCompletedEventHandler deleteInterestInfoCompleted;
        
        /// <remarks/>
        public event addTradePriceCompletedEventHandler addTradePriceCompleted;
        
        /// <remarks/>
        public event deleteTradePriceCompletedEventHandler deleteTradePriceCompleted;
        
        /// <remarks/>
        public event addSitePriceCompletedEventHandler addSitePriceCompleted;
        
        /// <remarks/>
        public event deleteSitePriceCompletedEventHandler deleteSitePriceCompleted;
        
        /// <remarks/>
        public event setPackInfoCompletedEventHandler setPackInfoCompleted;
        
        /// <remarks/>
        public event getPackInfoCompletedEventHandler getPackInfoCompleted;
        
        /// <remarks/>
        public event addPackInfoCompletedEventHandler addPackInfoCompleted;
        
        /// <remarks/>
        public event deletePackInfoCompletedEventHandler deletePackInfoCompleted;
        
        /// <remarks/>
        public event setPriceCompletedEventHandler setPriceCompleted;
        
        /// <remarks/>
        public event getPriceCompletedEventHandler getPriceCompleted;
        
        /// <remarks/>
        public event setExcludeKeywordCompletedEventHandler setExcludeKeywordCompleted;
        
        /// <remarks/>
        public event getExcludeKeywordCompletedEventHandler getExcludeKeywordCompleted;
        
        /// <remarks/>
        public event addExcludeKeywordCompletedEventHandler addExcludeKeywordCompleted;
        
        /// <remarks/>
        public event deleteExcludeKeywordCompletedEventHandler deleteExcludeKeywordCompleted;
        
        /// <remarks/>
        public event setExcludePeopleCompletedEventHandler setExcludePeopleCompleted;
        
        /// <remarks/>
        public event getExcludePeopleCompletedEventHandler getExcludePeopleCompleted;
        
        /// <remarks/>
        public event addExcludePeopleCompletedEventHandler addExcludePeopleCompleted;
        
        /// <remarks/>
        public event deleteExcludePeopleCompletedEventHandler deleteExcludePeopleCompleted;
        
        /// <remarks/>
        public event getKeywordByWordIdCompletedEventHandler getKeywordByWordIdCompleted;
        
        /// <remarks/>
        public event getExcludeAppCompletedEventHandler getExcludeAppCompleted;
        
        /// <remarks/>
        public event addExcludeAppCompletedEventHandler addExcludeAppCompleted;
        
        /// <remarks/>
        public event deleteExcludeAppCompletedEventHandler deleteExcludeAppCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getTargetInfo", RequestElementName="getTargetInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("targetInfos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TargetInfoType[] getTargetInfo([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getTargetInfo", new object[] {
                        groupIds});
            return ((TargetInfoType[])(results[0]));
        }
        
        public void getTargetInfoAsync(long[] groupIds) {
            this.getTargetInfoAsync(groupIds, null);
        }
        
        public void getTargetInfoAsync(long[] groupIds, object userState) {
            if ((this.getTargetInfoOperationCompleted == null)) {
                this.getTargetInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTargetInfoOperationCompleted);
            }
            this.InvokeAsync("getTargetInfo", new object[] {
                        groupIds}, this.getTargetInfoOperationCompleted, userState);
        }
        
        private void OngetTargetInfoOperationCompleted(object arg) {
            if ((this.getTargetInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTargetInfoCompleted(this, new getTargetInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setTargetInfo", RequestElementName="setTargetInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setTargetInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] TargetInfoType targetInfo) {
            object[] results = this.Invoke("setTargetInfo", new object[] {
                        targetInfo});
            return ((string)(results[0]));
        }
        
        public void setTargetInfoAsync(TargetInfoType targetInfo) {
            this.setTargetInfoAsync(targetInfo, null);
        }
        
        public void setTargetInfoAsync(TargetInfoType targetInfo, object userState) {
            if ((this.setTargetInfoOperationCompleted == null)) {
                this.setTargetInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetTargetInfoOperationCompleted);
            }
            this.InvokeAsync("setTargetInfo", new object[] {
                        targetInfo}, this.setTargetInfoOperationCompleted, userState);
        }
        
        private void OnsetTargetInfoOperationCompleted(object arg) {
            if ((this.setTargetInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setTargetInfoCompleted(this, new setTargetInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getTradeSitePrice", RequestElementName="getTradeSitePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("tradeSitePrices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TradeSitePriceType[] getTradeSitePrice([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getTradeSitePrice", new object[] {
                        groupIds});
            return ((TradeSitePriceType[])(results[0]));
        }
        
        public void getTradeSitePriceAsync(long[] groupIds) {
            this.getTradeSitePriceAsync(groupIds, null);
        }
        
        public void getTradeSitePriceAsync(long[] groupIds, object userState) {
            if ((this.getTradeSitePriceOperationCompleted == null)) {
                this.getTradeSitePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTradeSitePriceOperationCompleted);
            }
            this.InvokeAsync("getTradeSitePrice", new object[] {
                        groupIds}, this.getTradeSitePriceOperationCompleted, userState);
        }
        
        private void OngetTradeSitePriceOperationCompleted(object arg) {
            if ((this.getTradeSitePriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTradeSitePriceCompleted(this, new getTradeSitePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setTradeSitePrice", RequestElementName="setTradeSitePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setTradeSitePrice([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] TradeSitePriceType tradeSitePrice) {
            object[] results = this.Invoke("setTradeSitePrice", new object[] {
                        tradeSitePrice});
            return ((string)(results[0]));
        }
        
        public void setTradeSitePriceAsync(TradeSitePriceType tradeSitePrice) {
            this.setTradeSitePriceAsync(tradeSitePrice, null);
        }
        
        public void setTradeSitePriceAsync(TradeSitePriceType tradeSitePrice, object userState) {
            if ((this.setTradeSitePriceOperationCompleted == null)) {
                this.setTradeSitePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetTradeSitePriceOperationCompleted);
            }
            this.InvokeAsync("setTradeSitePrice", new object[] {
                        tradeSitePrice}, this.setTradeSitePriceOperationCompleted, userState);
        }
        
        private void OnsetTradeSitePriceOperationCompleted(object arg) {
            if ((this.setTradeSitePriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setTradeSitePriceCompleted(this, new setTradeSitePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getSiteUrl", RequestElementName="getSiteUrlRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("siteUrls", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiteUrlType[] getSiteUrl([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getSiteUrl", new object[] {
                        groupIds});
            return ((SiteUrlType[])(results[0]));
        }
        
        public void getSiteUrlAsync(long[] groupIds) {
            this.getSiteUrlAsync(groupIds, null);
        }
        
        public void getSiteUrlAsync(long[] groupIds, object userState) {
            if ((this.getSiteUrlOperationCompleted == null)) {
                this.getSiteUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSiteUrlOperationCompleted);
            }
            this.InvokeAsync("getSiteUrl", new object[] {
                        groupIds}, this.getSiteUrlOperationCompleted, userState);
        }
        
        private void OngetSiteUrlOperationCompleted(object arg) {
            if ((this.getSiteUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSiteUrlCompleted(this, new getSiteUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setSiteUrl", RequestElementName="setSiteUrlRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setSiteUrl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SiteUrlType siteUrl) {
            object[] results = this.Invoke("setSiteUrl", new object[] {
                        siteUrl});
            return ((string)(results[0]));
        }
        
        public void setSiteUrlAsync(SiteUrlType siteUrl) {
            this.setSiteUrlAsync(siteUrl, null);
        }
        
        public void setSiteUrlAsync(SiteUrlType siteUrl, object userState) {
            if ((this.setSiteUrlOperationCompleted == null)) {
                this.setSiteUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetSiteUrlOperationCompleted);
            }
            this.InvokeAsync("setSiteUrl", new object[] {
                        siteUrl}, this.setSiteUrlOperationCompleted, userState);
        }
        
        private void OnsetSiteUrlOperationCompleted(object arg) {
            if ((this.setSiteUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setSiteUrlCompleted(this, new setSiteUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getSiteConfig", RequestElementName="getSiteConfigRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("siteConfigs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiteConfigType[] getSiteConfig([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getSiteConfig", new object[] {
                        groupIds});
            return ((SiteConfigType[])(results[0]));
        }
        
        public void getSiteConfigAsync(long[] groupIds) {
            this.getSiteConfigAsync(groupIds, null);
        }
        
        public void getSiteConfigAsync(long[] groupIds, object userState) {
            if ((this.getSiteConfigOperationCompleted == null)) {
                this.getSiteConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSiteConfigOperationCompleted);
            }
            this.InvokeAsync("getSiteConfig", new object[] {
                        groupIds}, this.getSiteConfigOperationCompleted, userState);
        }
        
        private void OngetSiteConfigOperationCompleted(object arg) {
            if ((this.getSiteConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSiteConfigCompleted(this, new getSiteConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setSiteConfig", RequestElementName="setSiteConfigRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setSiteConfig([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SiteConfigType siteConfig) {
            object[] results = this.Invoke("setSiteConfig", new object[] {
                        siteConfig});
            return ((string)(results[0]));
        }
        
        public void setSiteConfigAsync(SiteConfigType siteConfig) {
            this.setSiteConfigAsync(siteConfig, null);
        }
        
        public void setSiteConfigAsync(SiteConfigType siteConfig, object userState) {
            if ((this.setSiteConfigOperationCompleted == null)) {
                this.setSiteConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetSiteConfigOperationCompleted);
            }
            this.InvokeAsync("setSiteConfig", new object[] {
                        siteConfig}, this.setSiteConfigOperationCompleted, userState);
        }
        
        private void OnsetSiteConfigOperationCompleted(object arg) {
            if ((this.setSiteConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setSiteConfigCompleted(this, new setSiteConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getRegionConfig", RequestElementName="getRegionConfigRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("regionConfigs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RegionConfigType[] getRegionConfig([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getRegionConfig", new object[] {
                        groupIds});
            return ((RegionConfigType[])(results[0]));
        }
        
        public void getRegionConfigAsync(long[] groupIds) {
            this.getRegionConfigAsync(groupIds, null);
        }
        
        public void getRegionConfigAsync(long[] groupIds, object userState) {
            if ((this.getRegionConfigOperationCompleted == null)) {
                this.getRegionConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRegionConfigOperationCompleted);
            }
            this.InvokeAsync("getRegionConfig", new object[] {
                        groupIds}, this.getRegionConfigOperationCompleted, userState);
        }
        
        private void OngetRegionConfigOperationCompleted(object arg) {
            if ((this.getRegionConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRegionConfigCompleted(this, new getRegionConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setRegionConfig", RequestElementName="setRegionConfigRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setRegionConfig([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] RegionConfigType regionConfig) {
            object[] results = this.Invoke("setRegionConfig", new object[] {
                        regionConfig});
            return ((string)(results[0]));
        }
        
        public void setRegionConfigAsync(RegionConfigType regionConfig) {
            this.setRegionConfigAsync(regionConfig, null);
        }
        
        public void setRegionConfigAsync(RegionConfigType regionConfig, object userState) {
            if ((this.setRegionConfigOperationCompleted == null)) {
                this.setRegionConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetRegionConfigOperationCompleted);
            }
            this.InvokeAsync("setRegionConfig", new object[] {
                        regionConfig}, this.setRegionConfigOperationCompleted, userState);
        }
        
        private void OnsetRegionConfigOperationCompleted(object arg) {
            if ((this.setRegionConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setRegionConfigCompleted(this, new setRegionConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getExcludeSite", RequestElementName="getExcludeSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("excludeSites", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ExcludeSiteType[] getExcludeSite([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getExcludeSite", new object[] {
                        groupIds});
            return ((ExcludeSiteType[])(results[0]));
        }
        
        public void getExcludeSiteAsync(long[] groupIds) {
            this.getExcludeSiteAsync(groupIds, null);
        }
        
        public void getExcludeSiteAsync(long[] groupIds, object userState) {
            if ((this.getExcludeSiteOperationCompleted == null)) {
                this.getExcludeSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetExcludeSiteOperationCompleted);
            }
            this.InvokeAsync("getExcludeSite", new object[] {
                        groupIds}, this.getExcludeSiteOperationCompleted, userState);
        }
        
        private void OngetExcludeSiteOperationCompleted(object arg) {
            if ((this.getExcludeSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExcludeSiteCompleted(this, new getExcludeSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setExcludeSite", RequestElementName="setExcludeSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setExcludeSite([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ExcludeSiteType excludeSite) {
            object[] results = this.Invoke("setExcludeSite", new object[] {
                        excludeSite});
            return ((string)(results[0]));
        }
        
        public void setExcludeSiteAsync(ExcludeSiteType excludeSite) {
            this.setExcludeSiteAsync(excludeSite, null);
        }
        
        public void setExcludeSiteAsync(ExcludeSiteType excludeSite, object userState) {
            if ((this.setExcludeSiteOperationCompleted == null)) {
                this.setExcludeSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetExcludeSiteOperationCompleted);
            }
            this.InvokeAsync("setExcludeSite", new object[] {
                        excludeSite}, this.setExcludeSiteOperationCompleted, userState);
        }
        
        private void OnsetExcludeSiteOperationCompleted(object arg) {
            if ((this.setExcludeSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setExcludeSiteCompleted(this, new setExcludeSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getExcludeIp", RequestElementName="getExcludeIpRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("excludeIps", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ExcludeIpType[] getExcludeIp([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getExcludeIp", new object[] {
                        groupIds});
            return ((ExcludeIpType[])(results[0]));
        }
        
        public void getExcludeIpAsync(long[] groupIds) {
            this.getExcludeIpAsync(groupIds, null);
        }
        
        public void getExcludeIpAsync(long[] groupIds, object userState) {
            if ((this.getExcludeIpOperationCompleted == null)) {
                this.getExcludeIpOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetExcludeIpOperationCompleted);
            }
            this.InvokeAsync("getExcludeIp", new object[] {
                        groupIds}, this.getExcludeIpOperationCompleted, userState);
        }
        
        private void OngetExcludeIpOperationCompleted(object arg) {
            if ((this.getExcludeIpCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExcludeIpCompleted(this, new getExcludeIpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setExcludeIp", RequestElementName="setExcludeIpRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setExcludeIp([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ExcludeIpType excludeIp) {
            object[] results = this.Invoke("setExcludeIp", new object[] {
                        excludeIp});
            return ((string)(results[0]));
        }
        
        public void setExcludeIpAsync(ExcludeIpType excludeIp) {
            this.setExcludeIpAsync(excludeIp, null);
        }
        
        public void setExcludeIpAsync(ExcludeIpType excludeIp, object userState) {
            if ((this.setExcludeIpOperationCompleted == null)) {
                this.setExcludeIpOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetExcludeIpOperationCompleted);
            }
            this.InvokeAsync("setExcludeIp", new object[] {
                        excludeIp}, this.setExcludeIpOperationCompleted, userState);
        }
        
        private void OnsetExcludeIpOperationCompleted(object arg) {
            if ((this.setExcludeIpCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setExcludeIpCompleted(this, new setExcludeIpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addRtRelation", RequestElementName="addRtRelationRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addRtRelation([System.Xml.Serialization.XmlElementAttribute("rtRelations", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupRtItemType[] rtRelations) {
            object[] results = this.Invoke("addRtRelation", new object[] {
                        rtRelations});
            return ((string)(results[0]));
        }
        
        public void addRtRelationAsync(GroupRtItemType[] rtRelations) {
            this.addRtRelationAsync(rtRelations, null);
        }
        
        public void addRtRelationAsync(GroupRtItemType[] rtRelations, object userState) {
            if ((this.addRtRelationOperationCompleted == null)) {
                this.addRtRelationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddRtRelationOperationCompleted);
            }
            this.InvokeAsync("addRtRelation", new object[] {
                        rtRelations}, this.addRtRelationOperationCompleted, userState);
        }
        
        private void OnaddRtRelationOperationCompleted(object arg) {
            if ((this.addRtRelationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addRtRelationCompleted(this, new addRtRelationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addVtPeople", RequestElementName="addVtPeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addVtPeople([System.Xml.Serialization.XmlElementAttribute("vtPeoples", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupVtItemType[] vtPeoples) {
            object[] results = this.Invoke("addVtPeople", new object[] {
                        vtPeoples});
            return ((string)(results[0]));
        }
        
        public void addVtPeopleAsync(GroupVtItemType[] vtPeoples) {
            this.addVtPeopleAsync(vtPeoples, null);
        }
        
        public void addVtPeopleAsync(GroupVtItemType[] vtPeoples, object userState) {
            if ((this.addVtPeopleOperationCompleted == null)) {
                this.addVtPeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddVtPeopleOperationCompleted);
            }
            this.InvokeAsync("addVtPeople", new object[] {
                        vtPeoples}, this.addVtPeopleOperationCompleted, userState);
        }
        
        private void OnaddVtPeopleOperationCompleted(object arg) {
            if ((this.addVtPeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addVtPeopleCompleted(this, new addVtPeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addSite", RequestElementName="addSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addSite([System.Xml.Serialization.XmlElementAttribute("sites", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupSiteType[] sites) {
            object[] results = this.Invoke("addSite", new object[] {
                        sites});
            return ((string)(results[0]));
        }
        
        public void addSiteAsync(GroupSiteType[] sites) {
            this.addSiteAsync(sites, null);
        }
        
        public void addSiteAsync(GroupSiteType[] sites, object userState) {
            if ((this.addSiteOperationCompleted == null)) {
                this.addSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddSiteOperationCompleted);
            }
            this.InvokeAsync("addSite", new object[] {
                        sites}, this.addSiteOperationCompleted, userState);
        }
        
        private void OnaddSiteOperationCompleted(object arg) {
            if ((this.addSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addSiteCompleted(this, new addSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addTrade", RequestElementName="addTradeRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addTrade([System.Xml.Serialization.XmlElementAttribute("trades", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupTradeType[] trades) {
            object[] results = this.Invoke("addTrade", new object[] {
                        trades});
            return ((string)(results[0]));
        }
        
        public void addTradeAsync(GroupTradeType[] trades) {
            this.addTradeAsync(trades, null);
        }
        
        public void addTradeAsync(GroupTradeType[] trades, object userState) {
            if ((this.addTradeOperationCompleted == null)) {
                this.addTradeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddTradeOperationCompleted);
            }
            this.InvokeAsync("addTrade", new object[] {
                        trades}, this.addTradeOperationCompleted, userState);
        }
        
        private void OnaddTradeOperationCompleted(object arg) {
            if ((this.addTradeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addTradeCompleted(this, new addTradeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addRegion", RequestElementName="addRegionRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addRegion([System.Xml.Serialization.XmlElementAttribute("regions", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupRegionType[] regions) {
            object[] results = this.Invoke("addRegion", new object[] {
                        regions});
            return ((string)(results[0]));
        }
        
        public void addRegionAsync(GroupRegionType[] regions) {
            this.addRegionAsync(regions, null);
        }
        
        public void addRegionAsync(GroupRegionType[] regions, object userState) {
            if ((this.addRegionOperationCompleted == null)) {
                this.addRegionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddRegionOperationCompleted);
            }
            this.InvokeAsync("addRegion", new object[] {
                        regions}, this.addRegionOperationCompleted, userState);
        }
        
        private void OnaddRegionOperationCompleted(object arg) {
            if ((this.addRegionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addRegionCompleted(this, new addRegionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addExcludeIp", RequestElementName="addExcludeIpRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addExcludeIp([System.Xml.Serialization.XmlElementAttribute("excludeIps", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeIpType[] excludeIps) {
            object[] results = this.Invoke("addExcludeIp", new object[] {
                        excludeIps});
            return ((string)(results[0]));
        }
        
        public void addExcludeIpAsync(GroupExcludeIpType[] excludeIps) {
            this.addExcludeIpAsync(excludeIps, null);
        }
        
        public void addExcludeIpAsync(GroupExcludeIpType[] excludeIps, object userState) {
            if ((this.addExcludeIpOperationCompleted == null)) {
                this.addExcludeIpOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddExcludeIpOperationCompleted);
            }
            this.InvokeAsync("addExcludeIp", new object[] {
                        excludeIps}, this.addExcludeIpOperationCompleted, userState);
        }
        
        private void OnaddExcludeIpOperationCompleted(object arg) {
            if ((this.addExcludeIpCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addExcludeIpCompleted(this, new addExcludeIpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addExcludeSite", RequestElementName="addExcludeSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addExcludeSite([System.Xml.Serialization.XmlElementAttribute("excludeSites", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeSiteType[] excludeSites) {
            object[] results = this.Invoke("addExcludeSite", new object[] {
                        excludeSites});
            return ((string)(results[0]));
        }
        
        public void addExcludeSiteAsync(GroupExcludeSiteType[] excludeSites) {
            this.addExcludeSiteAsync(excludeSites, null);
        }
        
        public void addExcludeSiteAsync(GroupExcludeSiteType[] excludeSites, object userState) {
            if ((this.addExcludeSiteOperationCompleted == null)) {
                this.addExcludeSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddExcludeSiteOperationCompleted);
            }
            this.InvokeAsync("addExcludeSite", new object[] {
                        excludeSites}, this.addExcludeSiteOperationCompleted, userState);
        }
        
        private void OnaddExcludeSiteOperationCompleted(object arg) {
            if ((this.addExcludeSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addExcludeSiteCompleted(this, new addExcludeSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteRtRelation", RequestElementName="deleteRtRelationRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteRtRelation([System.Xml.Serialization.XmlElementAttribute("rtRelations", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupRtItemType[] rtRelations) {
            object[] results = this.Invoke("deleteRtRelation", new object[] {
                        rtRelations});
            return ((string)(results[0]));
        }
        
        public void deleteRtRelationAsync(GroupRtItemType[] rtRelations) {
            this.deleteRtRelationAsync(rtRelations, null);
        }
        
        public void deleteRtRelationAsync(GroupRtItemType[] rtRelations, object userState) {
            if ((this.deleteRtRelationOperationCompleted == null)) {
                this.deleteRtRelationOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteRtRelationOperationCompleted);
            }
            this.InvokeAsync("deleteRtRelation", new object[] {
                        rtRelations}, this.deleteRtRelationOperationCompleted, userState);
        }
        
        private void OndeleteRtRelationOperationCompleted(object arg) {
            if ((this.deleteRtRelationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteRtRelationCompleted(this, new deleteRtRelationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteVtPeople", RequestElementName="deleteVtPeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteVtPeople([System.Xml.Serialization.XmlElementAttribute("vtPeoples", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupVtItemType[] vtPeoples) {
            object[] results = this.Invoke("deleteVtPeople", new object[] {
                        vtPeoples});
            return ((string)(results[0]));
        }
        
        public void deleteVtPeopleAsync(GroupVtItemType[] vtPeoples) {
            this.deleteVtPeopleAsync(vtPeoples, null);
        }
        
        public void deleteVtPeopleAsync(GroupVtItemType[] vtPeoples, object userState) {
            if ((this.deleteVtPeopleOperationCompleted == null)) {
                this.deleteVtPeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteVtPeopleOperationCompleted);
            }
            this.InvokeAsync("deleteVtPeople", new object[] {
                        vtPeoples}, this.deleteVtPeopleOperationCompleted, userState);
        }
        
        private void OndeleteVtPeopleOperationCompleted(object arg) {
            if ((this.deleteVtPeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteVtPeopleCompleted(this, new deleteVtPeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteSite", RequestElementName="deleteSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteSite([System.Xml.Serialization.XmlElementAttribute("sites", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupSiteType[] sites) {
            object[] results = this.Invoke("deleteSite", new object[] {
                        sites});
            return ((string)(results[0]));
        }
        
        public void deleteSiteAsync(GroupSiteType[] sites) {
            this.deleteSiteAsync(sites, null);
        }
        
        public void deleteSiteAsync(GroupSiteType[] sites, object userState) {
            if ((this.deleteSiteOperationCompleted == null)) {
                this.deleteSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteSiteOperationCompleted);
            }
            this.InvokeAsync("deleteSite", new object[] {
                        sites}, this.deleteSiteOperationCompleted, userState);
        }
        
        private void OndeleteSiteOperationCompleted(object arg) {
            if ((this.deleteSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteSiteCompleted(this, new deleteSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteTrade", RequestElementName="deleteTradeRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteTrade([System.Xml.Serialization.XmlElementAttribute("trades", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupTradeType[] trades) {
            object[] results = this.Invoke("deleteTrade", new object[] {
                        trades});
            return ((string)(results[0]));
        }
        
        public void deleteTradeAsync(GroupTradeType[] trades) {
            this.deleteTradeAsync(trades, null);
        }
        
        public void deleteTradeAsync(GroupTradeType[] trades, object userState) {
            if ((this.deleteTradeOperationCompleted == null)) {
                this.deleteTradeOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteTradeOperationCompleted);
            }
            this.InvokeAsync("deleteTrade", new object[] {
                        trades}, this.deleteTradeOperationCompleted, userState);
        }
        
        private void OndeleteTradeOperationCompleted(object arg) {
            if ((this.deleteTradeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteTradeCompleted(this, new deleteTradeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteRegion", RequestElementName="deleteRegionRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteRegion([System.Xml.Serialization.XmlElementAttribute("regions", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupRegionType[] regions) {
            object[] results = this.Invoke("deleteRegion", new object[] {
                        regions});
            return ((string)(results[0]));
        }
        
        public void deleteRegionAsync(GroupRegionType[] regions) {
            this.deleteRegionAsync(regions, null);
        }
        
        public void deleteRegionAsync(GroupRegionType[] regions, object userState) {
            if ((this.deleteRegionOperationCompleted == null)) {
                this.deleteRegionOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteRegionOperationCompleted);
            }
            this.InvokeAsync("deleteRegion", new object[] {
                        regions}, this.deleteRegionOperationCompleted, userState);
        }
        
        private void OndeleteRegionOperationCompleted(object arg) {
            if ((this.deleteRegionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteRegionCompleted(this, new deleteRegionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteExcludeIp", RequestElementName="deleteExcludeIpRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteExcludeIp([System.Xml.Serialization.XmlElementAttribute("excludeIps", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeIpType[] excludeIps) {
            object[] results = this.Invoke("deleteExcludeIp", new object[] {
                        excludeIps});
            return ((string)(results[0]));
        }
        
        public void deleteExcludeIpAsync(GroupExcludeIpType[] excludeIps) {
            this.deleteExcludeIpAsync(excludeIps, null);
        }
        
        public void deleteExcludeIpAsync(GroupExcludeIpType[] excludeIps, object userState) {
            if ((this.deleteExcludeIpOperationCompleted == null)) {
                this.deleteExcludeIpOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteExcludeIpOperationCompleted);
            }
            this.InvokeAsync("deleteExcludeIp", new object[] {
                        excludeIps}, this.deleteExcludeIpOperationCompleted, userState);
        }
        
        private void OndeleteExcludeIpOperationCompleted(object arg) {
            if ((this.deleteExcludeIpCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteExcludeIpCompleted(this, new deleteExcludeIpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteExcludeSite", RequestElementName="deleteExcludeSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteExcludeSite([System.Xml.Serialization.XmlElementAttribute("excludeSites", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeSiteType[] excludeSites) {
            object[] results = this.Invoke("deleteExcludeSite", new object[] {
                        excludeSites});
            return ((string)(results[0]));
        }
        
        public void deleteExcludeSiteAsync(GroupExcludeSiteType[] excludeSites) {
            this.deleteExcludeSiteAsync(excludeSites, null);
        }
        
        public void deleteExcludeSiteAsync(GroupExcludeSiteType[] excludeSites, object userState) {
            if ((this.deleteExcludeSiteOperationCompleted == null)) {
                this.deleteExcludeSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteExcludeSiteOperationCompleted);
            }
            this.InvokeAsync("deleteExcludeSite", new object[] {
                        excludeSites}, this.deleteExcludeSiteOperationCompleted, userState);
        }
        
        private void OndeleteExcludeSiteOperationCompleted(object arg) {
            if ((this.deleteExcludeSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteExcludeSiteCompleted(this, new deleteExcludeSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getInterestInfo", RequestElementName="getInterestInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("interestInfos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public InterestInfoType[] getInterestInfo([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getInterestInfo", new object[] {
                        groupIds});
            return ((InterestInfoType[])(results[0]));
        }
        
        public void getInterestInfoAsync(long[] groupIds) {
            this.getInterestInfoAsync(groupIds, null);
        }
        
        public void getInterestInfoAsync(long[] groupIds, object userState) {
            if ((this.getInterestInfoOperationCompleted == null)) {
                this.getInterestInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInterestInfoOperationCompleted);
            }
            this.InvokeAsync("getInterestInfo", new object[] {
                        groupIds}, this.getInterestInfoOperationCompleted, userState);
        }
        
        private void OngetInterestInfoOperationCompleted(object arg) {
            if ((this.getInterestInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getInterestInfoCompleted(this, new getInterestInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setKeyword", RequestElementName="setKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setKeyword([System.Xml.Serialization.XmlElementAttribute("keywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupKeywordItemType[] keywords) {
            object[] results = this.Invoke("setKeyword", new object[] {
                        keywords});
            return ((string)(results[0]));
        }
        
        public void setKeywordAsync(GroupKeywordItemType[] keywords) {
            this.setKeywordAsync(keywords, null);
        }
        
        public void setKeywordAsync(GroupKeywordItemType[] keywords, object userState) {
            if ((this.setKeywordOperationCompleted == null)) {
                this.setKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetKeywordOperationCompleted);
            }
            this.InvokeAsync("setKeyword", new object[] {
                        keywords}, this.setKeywordOperationCompleted, userState);
        }
        
        private void OnsetKeywordOperationCompleted(object arg) {
            if ((this.setKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setKeywordCompleted(this, new setKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getKeyword", RequestElementName="getKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("keywordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KeywordType[] getKeyword([System.Xml.Serialization.XmlElementAttribute("keywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] keywordIds) {
            object[] results = this.Invoke("getKeyword", new object[] {
                        keywordIds});
            return ((KeywordType[])(results[0]));
        }
        
        public void getKeywordAsync(long[] keywordIds) {
            this.getKeywordAsync(keywordIds, null);
        }
        
        public void getKeywordAsync(long[] keywordIds, object userState) {
            if ((this.getKeywordOperationCompleted == null)) {
                this.getKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordOperationCompleted);
            }
            this.InvokeAsync("getKeyword", new object[] {
                        keywordIds}, this.getKeywordOperationCompleted, userState);
        }
        
        private void OngetKeywordOperationCompleted(object arg) {
            if ((this.getKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordCompleted(this, new getKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setInterestInfo", RequestElementName="setInterestInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setInterestInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] InterestInfoType interestInfo) {
            object[] results = this.Invoke("setInterestInfo", new object[] {
                        interestInfo});
            return ((string)(results[0]));
        }
        
        public void setInterestInfoAsync(InterestInfoType interestInfo) {
            this.setInterestInfoAsync(interestInfo, null);
        }
        
        public void setInterestInfoAsync(InterestInfoType interestInfo, object userState) {
            if ((this.setInterestInfoOperationCompleted == null)) {
                this.setInterestInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetInterestInfoOperationCompleted);
            }
            this.InvokeAsync("setInterestInfo", new object[] {
                        interestInfo}, this.setInterestInfoOperationCompleted, userState);
        }
        
        private void OnsetInterestInfoOperationCompleted(object arg) {
            if ((this.setInterestInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setInterestInfoCompleted(this, new setInterestInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addKeyword", RequestElementName="addKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addKeyword([System.Xml.Serialization.XmlElementAttribute("keywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupKeywordItemType[] keywords) {
            object[] results = this.Invoke("addKeyword", new object[] {
                        keywords});
            return ((string)(results[0]));
        }
        
        public void addKeywordAsync(GroupKeywordItemType[] keywords) {
            this.addKeywordAsync(keywords, null);
        }
        
        public void addKeywordAsync(GroupKeywordItemType[] keywords, object userState) {
            if ((this.addKeywordOperationCompleted == null)) {
                this.addKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddKeywordOperationCompleted);
            }
            this.InvokeAsync("addKeyword", new object[] {
                        keywords}, this.addKeywordOperationCompleted, userState);
        }
        
        private void OnaddKeywordOperationCompleted(object arg) {
            if ((this.addKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addKeywordCompleted(this, new addKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteKeyword", RequestElementName="deleteKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteKeyword([System.Xml.Serialization.XmlElementAttribute("keywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupKeywordItemType[] keywords) {
            object[] results = this.Invoke("deleteKeyword", new object[] {
                        keywords});
            return ((string)(results[0]));
        }
        
        public void deleteKeywordAsync(GroupKeywordItemType[] keywords) {
            this.deleteKeywordAsync(keywords, null);
        }
        
        public void deleteKeywordAsync(GroupKeywordItemType[] keywords, object userState) {
            if ((this.deleteKeywordOperationCompleted == null)) {
                this.deleteKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteKeywordOperationCompleted);
            }
            this.InvokeAsync("deleteKeyword", new object[] {
                        keywords}, this.deleteKeywordOperationCompleted, userState);
        }
        
        private void OndeleteKeywordOperationCompleted(object arg) {
            if ((this.deleteKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteKeywordCompleted(this, new deleteKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addInterestInfo", RequestElementName="addInterestInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addInterestInfo([System.Xml.Serialization.XmlElementAttribute("interests", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupInterestInfoType[] interests) {
            object[] results = this.Invoke("addInterestInfo", new object[] {
                        interests});
            return ((string)(results[0]));
        }
        
        public void addInterestInfoAsync(GroupInterestInfoType[] interests) {
            this.addInterestInfoAsync(interests, null);
        }
        
        public void addInterestInfoAsync(GroupInterestInfoType[] interests, object userState) {
            if ((this.addInterestInfoOperationCompleted == null)) {
                this.addInterestInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddInterestInfoOperationCompleted);
            }
            this.InvokeAsync("addInterestInfo", new object[] {
                        interests}, this.addInterestInfoOperationCompleted, userState);
        }
        
        private void OnaddInterestInfoOperationCompleted(object arg) {
            if ((this.addInterestInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addInterestInfoCompleted(this, new addInterestInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteInterestInfo", RequestElementName="deleteInterestInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteInterestInfo([System.Xml.Serialization.XmlElementAttribute("interests", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupInterestInfoType[] interests) {
            object[] results = this.Invoke("deleteInterestInfo", new object[] {
                        interests});
            return ((string)(results[0]));
        }
        
        public void deleteInterestInfoAsync(GroupInterestInfoType[] interests) {
            this.deleteInterestInfoAsync(interests, null);
        }
        
        public void deleteInterestInfoAsync(GroupInterestInfoType[] interests, object userState) {
            if ((this.deleteInterestInfoOperationCompleted == null)) {
                this.deleteInterestInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteInterestInfoOperationCompleted);
            }
            this.InvokeAsync("deleteInterestInfo", new object[] {
                        interests}, this.deleteInterestInfoOperationCompleted, userState);
        }
        
        private void OndeleteInterestInfoOperationCompleted(object arg) {
            if ((this.deleteInterestInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteInterestInfoCompleted(this, new deleteInterestInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addTradePrice", RequestElementName="addTradePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addTradePrice([System.Xml.Serialization.XmlElementAttribute("tradePrices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupTradePriceType[] tradePrices) {
            object[] results = this.Invoke("addTradePrice", new object[] {
                        tradePrices});
            return ((string)(results[0]));
        }
        
        public void addTradePriceAsync(GroupTradePriceType[] tradePrices) {
            this.addTradePriceAsync(tradePrices, null);
        }
        
        public void addTradePriceAsync(GroupTradePriceType[] tradePrices, object userState) {
            if ((this.addTradePriceOperationCompleted == null)) {
                this.addTradePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddTradePriceOperationCompleted);
            }
            this.InvokeAsync("addTradePrice", new object[] {
                        tradePrices}, this.addTradePriceOperationCompleted, userState);
        }
        
        private void OnaddTradePriceOperationCompleted(object arg) {
            if ((this.addTradePriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addTradePriceCompleted(this, new addTradePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteTradePrice", RequestElementName="deleteTradePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteTradePrice([System.Xml.Serialization.XmlElementAttribute("tradePrices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupTradeType[] tradePrices) {
            object[] results = this.Invoke("deleteTradePrice", new object[] {
                        tradePrices});
            return ((string)(results[0]));
        }
        
        public void deleteTradePriceAsync(GroupTradeType[] tradePrices) {
            this.deleteTradePriceAsync(tradePrices, null);
        }
        
        public void deleteTradePriceAsync(GroupTradeType[] tradePrices, object userState) {
            if ((this.deleteTradePriceOperationCompleted == null)) {
                this.deleteTradePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteTradePriceOperationCompleted);
            }
            this.InvokeAsync("deleteTradePrice", new object[] {
                        tradePrices}, this.deleteTradePriceOperationCompleted, userState);
        }
        
        private void OndeleteTradePriceOperationCompleted(object arg) {
            if ((this.deleteTradePriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteTradePriceCompleted(this, new deleteTradePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addSitePrice", RequestElementName="addSitePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addSitePrice([System.Xml.Serialization.XmlElementAttribute("sitePrices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupSitePriceType[] sitePrices) {
            object[] results = this.Invoke("addSitePrice", new object[] {
                        sitePrices});
            return ((string)(results[0]));
        }
        
        public void addSitePriceAsync(GroupSitePriceType[] sitePrices) {
            this.addSitePriceAsync(sitePrices, null);
        }
        
        public void addSitePriceAsync(GroupSitePriceType[] sitePrices, object userState) {
            if ((this.addSitePriceOperationCompleted == null)) {
                this.addSitePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddSitePriceOperationCompleted);
            }
            this.InvokeAsync("addSitePrice", new object[] {
                        sitePrices}, this.addSitePriceOperationCompleted, userState);
        }
        
        private void OnaddSitePriceOperationCompleted(object arg) {
            if ((this.addSitePriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addSitePriceCompleted(this, new addSitePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteSitePrice", RequestElementName="deleteSitePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteSitePrice([System.Xml.Serialization.XmlElementAttribute("sitePrices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupSiteType[] sitePrices) {
            object[] results = this.Invoke("deleteSitePrice", new object[] {
                        sitePrices});
            return ((string)(results[0]));
        }
        
        public void deleteSitePriceAsync(GroupSiteType[] sitePrices) {
            this.deleteSitePriceAsync(sitePrices, null);
        }
        
        public void deleteSitePriceAsync(GroupSiteType[] sitePrices, object userState) {
            if ((this.deleteSitePriceOperationCompleted == null)) {
                this.deleteSitePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteSitePriceOperationCompleted);
            }
            this.InvokeAsync("deleteSitePrice", new object[] {
                        sitePrices}, this.deleteSitePriceOperationCompleted, userState);
        }
        
        private void OndeleteSitePriceOperationCompleted(object arg) {
            if ((this.deleteSitePriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteSitePriceCompleted(this, new deleteSitePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setPackInfo", RequestElementName="setPackInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setPackInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] PackInfoType packInfo) {
            object[] results = this.Invoke("setPackInfo", new object[] {
                        packInfo});
            return ((string)(results[0]));
        }
        
        public void setPackInfoAsync(PackInfoType packInfo) {
            this.setPackInfoAsync(packInfo, null);
        }
        
        public void setPackInfoAsync(PackInfoType packInfo, object userState) {
            if ((this.setPackInfoOperationCompleted == null)) {
                this.setPackInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetPackInfoOperationCompleted);
            }
            this.InvokeAsync("setPackInfo", new object[] {
                        packInfo}, this.setPackInfoOperationCompleted, userState);
        }
        
        private void OnsetPackInfoOperationCompleted(object arg) {
            if ((this.setPackInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setPackInfoCompleted(this, new setPackInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getPackInfo", RequestElementName="getPackInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("packInfoTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PackInfoType[] getPackInfo([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getPackInfo", new object[] {
                        groupIds});
            return ((PackInfoType[])(results[0]));
        }
        
        public void getPackInfoAsync(long[] groupIds) {
            this.getPackInfoAsync(groupIds, null);
        }
        
        public void getPackInfoAsync(long[] groupIds, object userState) {
            if ((this.getPackInfoOperationCompleted == null)) {
                this.getPackInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPackInfoOperationCompleted);
            }
            this.InvokeAsync("getPackInfo", new object[] {
                        groupIds}, this.getPackInfoOperationCompleted, userState);
        }
        
        private void OngetPackInfoOperationCompleted(object arg) {
            if ((this.getPackInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPackInfoCompleted(this, new getPackInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addPackInfo", RequestElementName="addPackInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addPackInfo([System.Xml.Serialization.XmlElementAttribute("packs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupPackItemType[] packs) {
            object[] results = this.Invoke("addPackInfo", new object[] {
                        packs});
            return ((string)(results[0]));
        }
        
        public void addPackInfoAsync(GroupPackItemType[] packs) {
            this.addPackInfoAsync(packs, null);
        }
        
        public void addPackInfoAsync(GroupPackItemType[] packs, object userState) {
            if ((this.addPackInfoOperationCompleted == null)) {
                this.addPackInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddPackInfoOperationCompleted);
            }
            this.InvokeAsync("addPackInfo", new object[] {
                        packs}, this.addPackInfoOperationCompleted, userState);
        }
        
        private void OnaddPackInfoOperationCompleted(object arg) {
            if ((this.addPackInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addPackInfoCompleted(this, new addPackInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deletePackInfo", RequestElementName="deletePackInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deletePackInfo([System.Xml.Serialization.XmlElementAttribute("packs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupPackItemType[] packs) {
            object[] results = this.Invoke("deletePackInfo", new object[] {
                        packs});
            return ((string)(results[0]));
        }
        
        public void deletePackInfoAsync(GroupPackItemType[] packs) {
            this.deletePackInfoAsync(packs, null);
        }
        
        public void deletePackInfoAsync(GroupPackItemType[] packs, object userState) {
            if ((this.deletePackInfoOperationCompleted == null)) {
                this.deletePackInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeletePackInfoOperationCompleted);
            }
            this.InvokeAsync("deletePackInfo", new object[] {
                        packs}, this.deletePackInfoOperationCompleted, userState);
        }
        
        private void OndeletePackInfoOperationCompleted(object arg) {
            if ((this.deletePackInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deletePackInfoCompleted(this, new deletePackInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setPrice", RequestElementName="setPriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setPrice([System.Xml.Serialization.XmlElementAttribute("prices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] PriceType[] prices) {
            object[] results = this.Invoke("setPrice", new object[] {
                        prices});
            return ((string)(results[0]));
        }
        
        public void setPriceAsync(PriceType[] prices) {
            this.setPriceAsync(prices, null);
        }
        
        public void setPriceAsync(PriceType[] prices, object userState) {
            if ((this.setPriceOperationCompleted == null)) {
                this.setPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetPriceOperationCompleted);
            }
            this.InvokeAsync("setPrice", new object[] {
                        prices}, this.setPriceOperationCompleted, userState);
        }
        
        private void OnsetPriceOperationCompleted(object arg) {
            if ((this.setPriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setPriceCompleted(this, new setPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getPrice", RequestElementName="getPriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("priceTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PriceType[] getPrice([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getPrice", new object[] {
                        groupIds});
            return ((PriceType[])(results[0]));
        }
        
        public void getPriceAsync(long[] groupIds) {
            this.getPriceAsync(groupIds, null);
        }
        
        public void getPriceAsync(long[] groupIds, object userState) {
            if ((this.getPriceOperationCompleted == null)) {
                this.getPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPriceOperationCompleted);
            }
            this.InvokeAsync("getPrice", new object[] {
                        groupIds}, this.getPriceOperationCompleted, userState);
        }
        
        private void OngetPriceOperationCompleted(object arg) {
            if ((this.getPriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPriceCompleted(this, new getPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setExcludeKeyword", RequestElementName="setExcludeKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setExcludeKeyword([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ExcludeKeywordType excludeKeyword) {
            object[] results = this.Invoke("setExcludeKeyword", new object[] {
                        excludeKeyword});
            return ((string)(results[0]));
        }
        
        public void setExcludeKeywordAsync(ExcludeKeywordType excludeKeyword) {
            this.setExcludeKeywordAsync(excludeKeyword, null);
        }
        
        public void setExcludeKeywordAsync(ExcludeKeywordType excludeKeyword, object userState) {
            if ((this.setExcludeKeywordOperationCompleted == null)) {
                this.setExcludeKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetExcludeKeywordOperationCompleted);
            }
            this.InvokeAsync("setExcludeKeyword", new object[] {
                        excludeKeyword}, this.setExcludeKeywordOperationCompleted, userState);
        }
        
        private void OnsetExcludeKeywordOperationCompleted(object arg) {
            if ((this.setExcludeKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setExcludeKeywordCompleted(this, new setExcludeKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getExcludeKeyword", RequestElementName="getExcludeKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("excludeKeywordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ExcludeKeywordType[] getExcludeKeyword([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getExcludeKeyword", new object[] {
                        groupIds});
            return ((ExcludeKeywordType[])(results[0]));
        }
        
        public void getExcludeKeywordAsync(long[] groupIds) {
            this.getExcludeKeywordAsync(groupIds, null);
        }
        
        public void getExcludeKeywordAsync(long[] groupIds, object userState) {
            if ((this.getExcludeKeywordOperationCompleted == null)) {
                this.getExcludeKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetExcludeKeywordOperationCompleted);
            }
            this.InvokeAsync("getExcludeKeyword", new object[] {
                        groupIds}, this.getExcludeKeywordOperationCompleted, userState);
        }
        
        private void OngetExcludeKeywordOperationCompleted(object arg) {
            if ((this.getExcludeKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExcludeKeywordCompleted(this, new getExcludeKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addExcludeKeyword", RequestElementName="addExcludeKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addExcludeKeyword([System.Xml.Serialization.XmlElementAttribute("excludeKeywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeKeywordType[] excludeKeywords) {
            object[] results = this.Invoke("addExcludeKeyword", new object[] {
                        excludeKeywords});
            return ((string)(results[0]));
        }
        
        public void addExcludeKeywordAsync(GroupExcludeKeywordType[] excludeKeywords) {
            this.addExcludeKeywordAsync(excludeKeywords, null);
        }
        
        public void addExcludeKeywordAsync(GroupExcludeKeywordType[] excludeKeywords, object userState) {
            if ((this.addExcludeKeywordOperationCompleted == null)) {
                this.addExcludeKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddExcludeKeywordOperationCompleted);
            }
            this.InvokeAsync("addExcludeKeyword", new object[] {
                        excludeKeywords}, this.addExcludeKeywordOperationCompleted, userState);
        }
        
        private void OnaddExcludeKeywordOperationCompleted(object arg) {
            if ((this.addExcludeKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addExcludeKeywordCompleted(this, new addExcludeKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteExcludeKeyword", RequestElementName="deleteExcludeKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteExcludeKeyword([System.Xml.Serialization.XmlElementAttribute("excludeKeywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeKeywordType[] excludeKeywords) {
            object[] results = this.Invoke("deleteExcludeKeyword", new object[] {
                        excludeKeywords});
            return ((string)(results[0]));
        }
        
        public void deleteExcludeKeywordAsync(GroupExcludeKeywordType[] excludeKeywords) {
            this.deleteExcludeKeywordAsync(excludeKeywords, null);
        }
        
        public void deleteExcludeKeywordAsync(GroupExcludeKeywordType[] excludeKeywords, object userState) {
            if ((this.deleteExcludeKeywordOperationCompleted == null)) {
                this.deleteExcludeKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteExcludeKeywordOperationCompleted);
            }
            this.InvokeAsync("deleteExcludeKeyword", new object[] {
                        excludeKeywords}, this.deleteExcludeKeywordOperationCompleted, userState);
        }
        
        private void OndeleteExcludeKeywordOperationCompleted(object arg) {
            if ((this.deleteExcludeKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteExcludeKeywordCompleted(this, new deleteExcludeKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setExcludePeople", RequestElementName="setExcludePeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setExcludePeople([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ExcludePeopleType excludePeople) {
            object[] results = this.Invoke("setExcludePeople", new object[] {
                        excludePeople});
            return ((string)(results[0]));
        }
        
        public void setExcludePeopleAsync(ExcludePeopleType excludePeople) {
            this.setExcludePeopleAsync(excludePeople, null);
        }
        
        public void setExcludePeopleAsync(ExcludePeopleType excludePeople, object userState) {
            if ((this.setExcludePeopleOperationCompleted == null)) {
                this.setExcludePeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetExcludePeopleOperationCompleted);
            }
            this.InvokeAsync("setExcludePeople", new object[] {
                        excludePeople}, this.setExcludePeopleOperationCompleted, userState);
        }
        
        private void OnsetExcludePeopleOperationCompleted(object arg) {
            if ((this.setExcludePeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setExcludePeopleCompleted(this, new setExcludePeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getExcludePeople", RequestElementName="getExcludePeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("getExcludePeopleTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ExcludePeopleType[] getExcludePeople([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getExcludePeople", new object[] {
                        groupIds});
            return ((ExcludePeopleType[])(results[0]));
        }
        
        public void getExcludePeopleAsync(long[] groupIds) {
            this.getExcludePeopleAsync(groupIds, null);
        }
        
        public void getExcludePeopleAsync(long[] groupIds, object userState) {
            if ((this.getExcludePeopleOperationCompleted == null)) {
                this.getExcludePeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetExcludePeopleOperationCompleted);
            }
            this.InvokeAsync("getExcludePeople", new object[] {
                        groupIds}, this.getExcludePeopleOperationCompleted, userState);
        }
        
        private void OngetExcludePeopleOperationCompleted(object arg) {
            if ((this.getExcludePeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExcludePeopleCompleted(this, new getExcludePeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addExcludePeople", RequestElementName="addExcludePeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addExcludePeople([System.Xml.Serialization.XmlElementAttribute("excludePeoples", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludePeopleType[] excludePeoples) {
            object[] results = this.Invoke("addExcludePeople", new object[] {
                        excludePeoples});
            return ((string)(results[0]));
        }
        
        public void addExcludePeopleAsync(GroupExcludePeopleType[] excludePeoples) {
            this.addExcludePeopleAsync(excludePeoples, null);
        }
        
        public void addExcludePeopleAsync(GroupExcludePeopleType[] excludePeoples, object userState) {
            if ((this.addExcludePeopleOperationCompleted == null)) {
                this.addExcludePeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddExcludePeopleOperationCompleted);
            }
            this.InvokeAsync("addExcludePeople", new object[] {
                        excludePeoples}, this.addExcludePeopleOperationCompleted, userState);
        }
        
        private void OnaddExcludePeopleOperationCompleted(object arg) {
            if ((this.addExcludePeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addExcludePeopleCompleted(this, new addExcludePeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteExcludePeople", RequestElementName="deleteExcludePeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteExcludePeople([System.Xml.Serialization.XmlElementAttribute("excludePeoples", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludePeopleType[] excludePeoples) {
            object[] results = this.Invoke("deleteExcludePeople", new object[] {
                        excludePeoples});
            return ((string)(results[0]));
        }
        
        public void deleteExcludePeopleAsync(GroupExcludePeopleType[] excludePeoples) {
            this.deleteExcludePeopleAsync(excludePeoples, null);
        }
        
        public void deleteExcludePeopleAsync(GroupExcludePeopleType[] excludePeoples, object userState) {
            if ((this.deleteExcludePeopleOperationCompleted == null)) {
                this.deleteExcludePeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteExcludePeopleOperationCompleted);
            }
            this.InvokeAsync("deleteExcludePeople", new object[] {
                        excludePeoples}, this.deleteExcludePeopleOperationCompleted, userState);
        }
        
        private void OndeleteExcludePeopleOperationCompleted(object arg) {
            if ((this.deleteExcludePeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteExcludePeopleCompleted(this, new deleteExcludePeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getKeywordByWordId", RequestElementName="GetKeywordByWordIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="GetKeywordByWordIdResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("wordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WordType[] getKeywordByWordId([System.Xml.Serialization.XmlElementAttribute("wordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] wordIds) {
            object[] results = this.Invoke("getKeywordByWordId", new object[] {
                        wordIds});
            return ((WordType[])(results[0]));
        }
        
        public void getKeywordByWordIdAsync(long[] wordIds) {
            this.getKeywordByWordIdAsync(wordIds, null);
        }
        
        public void getKeywordByWordIdAsync(long[] wordIds, object userState) {
            if ((this.getKeywordByWordIdOperationCompleted == null)) {
                this.getKeywordByWordIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordByWordIdOperationCompleted);
            }
            this.InvokeAsync("getKeywordByWordId", new object[] {
                        wordIds}, this.getKeywordByWordIdOperationCompleted, userState);
        }
        
        private void OngetKeywordByWordIdOperationCompleted(object arg) {
            if ((this.getKeywordByWordIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordByWordIdCompleted(this, new getKeywordByWordIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getExcludeApp", RequestElementName="getExcludeAppRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("exculdeAppTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GroupExcludeAppType[] getExcludeApp([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getExcludeApp", new object[] {
                        groupIds});
            return ((GroupExcludeAppType[])(results[0]));
        }
        
        public void getExcludeAppAsync(long[] groupIds) {
            this.getExcludeAppAsync(groupIds, null);
        }
        
        public void getExcludeAppAsync(long[] groupIds, object userState) {
            if ((this.getExcludeAppOperationCompleted == null)) {
                this.getExcludeAppOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetExcludeAppOperationCompleted);
            }
            this.InvokeAsync("getExcludeApp", new object[] {
                        groupIds}, this.getExcludeAppOperationCompleted, userState);
        }
        
        private void OngetExcludeAppOperationCompleted(object arg) {
            if ((this.getExcludeAppCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExcludeAppCompleted(this, new getExcludeAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addExcludeApp", RequestElementName="addExcludeAppRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addExcludeApp([System.Xml.Serialization.XmlElementAttribute("excludeApps", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeAppType[] excludeApps) {
            object[] results = this.Invoke("addExcludeApp", new object[] {
                        excludeApps});
            return ((string)(results[0]));
        }
        
        public void addExcludeAppAsync(GroupExcludeAppType[] excludeApps) {
            this.addExcludeAppAsync(excludeApps, null);
        }
        
        public void addExcludeAppAsync(GroupExcludeAppType[] excludeApps, object userState) {
            if ((this.addExcludeAppOperationCompleted == null)) {
                this.addExcludeAppOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddExcludeAppOperationCompleted);
            }
            this.InvokeAsync("addExcludeApp", new object[] {
                        excludeApps}, this.addExcludeAppOperationCompleted, userState);
        }
        
        private void OnaddExcludeAppOperationCompleted(object arg) {
            if ((this.addExcludeAppCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addExcludeAppCompleted(this, new addExcludeAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteExcludeApp", RequestElementName="deleteExcludeAppRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteExcludeApp([System.Xml.Serialization.XmlElementAttribute("excludeApps", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeAppType[] excludeApps) {
            object[] results = this.Invoke("deleteExcludeApp", new object[] {
                        excludeApps});
            return ((string)(results[0]));
        }
        
        public void deleteExcludeAppAsync(GroupExcludeAppType[] excludeApps) {
            this.deleteExcludeAppAsync(excludeApps, null);
        }
        
        public void deleteExcludeAppAsync(GroupExcludeAppType[] excludeApps, object userState) {
            if ((this.deleteExcludeAppOperationCompleted == null)) {
                this.deleteExcludeAppOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteExcludeAppOperationCompleted);
            }
            this.InvokeAsync("deleteExcludeApp", new object[] {
                        excludeApps}, this.deleteExcludeAppOperationCompleted, userState);
        }
        
        private void OndeleteExcludeAppOperationCompleted(object arg) {
            if ((this.deleteExcludeAppCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteExcludeAppCompleted(this, new deleteExcludeAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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

namespace CustomerReportWebServiceV4.CustomerAttrMgrService
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public delegate void AddCustomerAttribMCompletedEventHandler(object sender, AddCustomerAttribMCompletedEventArgs e);
}

// Client proxy of the maker's CustomerAttrMgrWebservice (SOAP, http://tempuri.org/), as a web reference
// generates it, with the methods and types that AccountService calls. Address: appSetting CustomerAttrMgrServiceAdd.
namespace CustomerReportWebServiceV4.CustomerAttrMgrService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "CustomerAttrMgrWebserviceSoap", Namespace = "http://tempuri.org/")]
    public partial class CustomerAttrMgrWebservice : SoapHttpClientProtocol
    {
        public MySoapHeader MySoapHeaderValue;

        public CustomerAttrMgrWebservice(string url)
        {
            this.Url = url;
        }

        [SoapHeaderAttribute("MySoapHeaderValue")]
        [SoapDocumentMethodAttribute("http://tempuri.org/AddCustomerAttribM", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CustomerAttribAGWebserviceResp AddCustomerAttribM(CustomerAttrib customerAttrib)
        {
            object[] results = this.Invoke("AddCustomerAttribM", new object[] { customerAttrib });
            return (CustomerAttribAGWebserviceResp)results[0];
        }
    }

    public partial class AddCustomerAttribMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal AddCustomerAttribMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public CustomerAttribAGWebserviceResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (CustomerAttribAGWebserviceResp)this.results[0];
            }
        }
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    [XmlRootAttribute(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader
    {
        public string Username;
        public string Token;
        public int ProductId;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public enum OperateCode
    {
        SUCCESS,
        FAIL,
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class CustomerAttrib
    {
        public int Cid;
        public int ProductId;
        public string Group;
        public string Key;
        public string Name;
        public string Value;
        public string Comment;
        public System.DateTime CreateTime;
        public System.DateTime UpdateTime;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class CustomerAttribAGWebserviceResp
    {
        public OperateCode OperateCode;
    }
}

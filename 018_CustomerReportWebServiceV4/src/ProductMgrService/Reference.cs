// Client proxy of the maker's ProductMgrWebService (SOAP, http://tempuri.org/), as a web reference
// generates it, with the methods and types that AccountService calls. Address: appSetting ProductMgrWebServiceAdd.
namespace CustomerReportWebServiceV4.ProductMgrService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "ProductMgrWebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class ProductMgrWebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Sent as the SOAP header of AddProductForCustomerM, so fill it before the call.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public ProductMgrWebService(string url)
        {
            this.Url = url;
        }

        [SoapHeaderAttribute("MySoapHeaderValue")]
        [SoapDocumentMethodAttribute("http://tempuri.org/AddProductForCustomerM", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ProductAGWebserviceResp AddProductForCustomerM(int pid, int cid, LicenseInfo licenseInfo)
        {
            // The arguments go in the order pid, cid, licenseInfo and are wrapped under the
            // method's request element.
            object[] results = this.Invoke("AddProductForCustomerM", new object[] { pid, cid, licenseInfo });
            return (ProductAGWebserviceResp)results[0];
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
        /// <summary>
        /// Same two names as the other proxies' OperateCode enums, but a separate type in this
        /// namespace, so values do not convert between them.
        /// </summary>
        SUCCESS,
        FAIL,
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class LicenseInfo
    {
        /// <summary>
        /// Carries its own cid and pid besides the method's arguments; this LicenseInfo is not the
        /// one in UserWebService, which has other fields.
        /// </summary>
        public int cid;
        public int pid;
        /// <summary>
        /// DateTime fields are written as xs:dateTime; a value whose Kind is Unspecified goes out
        /// with no time-zone offset.
        /// </summary>
        public System.DateTime startDatetime;
        public System.DateTime endDatetime;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class ProductAGWebserviceResp
    {
        /// <summary>
        /// The only outcome is the code, and a missing element deserializes as SUCCESS.
        /// </summary>
        public OperateCode OperateCode;
    }
}

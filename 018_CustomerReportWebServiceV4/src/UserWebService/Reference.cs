// Client proxy of the user centre's UserWebService (SOAP, http://tempuri.org/), as a web reference
// generates it, with the methods and types that Headers/ read. Address: appSetting UserWebServiceAddr.
namespace CustomerReportWebServiceV4.UserWebService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "UserWebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class UserWebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Only the two Validate methods carry the SoapHeaderAttribute, so only they send this
        /// header; GetAccessToken goes out without it.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public UserWebService(string url)
        {
            this.Url = url;
        }

        [SoapHeaderAttribute("MySoapHeaderValue")]
        [SoapDocumentMethodAttribute("http://tempuri.org/ValidateUserWithProduct", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginStatus ValidateUserWithProduct(int productId)
        {
            // The product id travels as an argument, in addition to the header's own ProductId
            // field.
            object[] results = this.Invoke("ValidateUserWithProduct", new object[] { productId });
            return (LoginStatus)results[0];
        }

        [SoapHeaderAttribute("MySoapHeaderValue")]
        [SoapDocumentMethodAttribute("http://tempuri.org/ValidateUserWithCid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CheckStatus ValidateUserWithCid(int cid)
        {
            // The reply's only field is ValidateResult, a bool that stays false when its element
            // is missing.
            object[] results = this.Invoke("ValidateUserWithCid", new object[] { cid });
            return (CheckStatus)results[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetAccessToken", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public GetAccessTokenResp GetAccessToken(string userName, string password, int productId)
        {
            // Credentials go in the body as plain arguments, in the order userName, password,
            // productId.
            object[] results = this.Invoke("GetAccessToken", new object[] { userName, password, productId });
            return (GetAccessTokenResp)results[0];
        }
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    [XmlRootAttribute(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader
    {
        public string Username;
        public string Token;
        /// <summary>
        /// Same three fields as the header classes of the other proxies, yet a distinct type, so an
        /// instance of one cannot be assigned to another.
        /// </summary>
        public int ProductId;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public enum StatusCode
    {
        /// <summary>
        /// StatusCode and OperateCode share their members but are separate types: LoginStatus uses
        /// StatusCode and GetAccessTokenResp uses OperateCode. Either defaults to SUCCESS when its
        /// element is absent.
        /// </summary>
        SUCCESS,
        FAIL,
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public enum OperateCode
    {
        SUCCESS,
        FAIL,
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class LoginStatus
    {
        public StatusCode statusCode;
        public string errMsg;
        /// <summary>
        /// XML serialization leaves this array null, not empty, when the reply has no such element,
        /// so check for null before iterating.
        /// </summary>
        public CusRoleLicense[] cusRoleLicensList;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class CusRoleLicense
    {
        public int cid;
        /// <summary>
        /// One license per customer id; this LicenseInfo holds only the effective flag, unlike the
        /// product proxy's type of the same name.
        /// </summary>
        public LicenseInfo licenseInfo;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class LicenseInfo
    {
        public bool effective;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class CheckStatus
    {
        public bool ValidateResult;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class GetAccessTokenResp
    {
        public OperateCode OperateCode;
        /// <summary>
        /// Check OperateCode first; Value is the string payload of the reply.
        /// </summary>
        public string Value;
    }
}

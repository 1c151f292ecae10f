// Client proxy of the maker's UserMgrWebService (SOAP, http://tempuri.org/), as a web reference
// generates it, with the methods and types that AccountService calls. Address: appSetting UserMgrWebServiceAdd.
namespace CustomerReportWebServiceV4.UserMgrService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "UserMgrWebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class UserMgrWebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Sent as the header of both AddUserM and AssignUserM; the same instance goes out with
        /// every call until it is replaced.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public UserMgrWebService(string url)
        {
            this.Url = url;
        }

        [SoapHeaderAttribute("MySoapHeaderValue")]
        [SoapDocumentMethodAttribute("http://tempuri.org/AddUserM", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UserAGWebserviceResp AddUserM(UserInfo userInfo)
        {
            // The response holds a UserInfo in Value alongside the OperateCode; read Value only
            // after checking the code.
            object[] results = this.Invoke("AddUserM", new object[] { userInfo });
            return (UserAGWebserviceResp)results[0];
        }

        [SoapHeaderAttribute("MySoapHeaderValue")]
        [SoapDocumentMethodAttribute("http://tempuri.org/AssignUserM", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CusUserRoleRelAGWebserviceResp AssignUserM(int uid, int cid, int roleid)
        {
            // The three ints go in the order uid, cid, roleid; the answer carries only an
            // OperateCode.
            object[] results = this.Invoke("AssignUserM", new object[] { uid, cid, roleid });
            return (CusUserRoleRelAGWebserviceResp)results[0];
        }
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    [XmlRootAttribute(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader
    {
        public string Username;
        public string Token;
        /// <summary>
        /// ProductId is an int, so it is always present in the header, as 0 when unset.
        /// </summary>
        public int ProductId;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public enum OperateCode
    {
        SUCCESS,
        /// <summary>
        /// A missing OperateCode element deserializes as the first member, SUCCESS, since the
        /// enum's default is 0.
        /// </summary>
        FAIL,
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class UserInfo
    {
        public int userid;
        public string username;
        /// <summary>
        /// The password travels as a plain string field inside the SOAP body.
        /// </summary>
        public string password;
        /// <summary>
        /// deleteflag is an int, not a bool, so any integer the service sends is accepted.
        /// </summary>
        public int deleteflag;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class UserAGWebserviceResp
    {
        public OperateCode OperateCode;
        public UserInfo Value;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class CusUserRoleRelAGWebserviceResp
    {
        /// <summary>
        /// Callers learn no more than success or failure from this response.
        /// </summary>
        public OperateCode OperateCode;
    }
}

/*
 * Calls the user centre's ValidateUser over SOAP. The constructor takes the endpoint from
 * configuration before any call is made. ValidateUser sends an AuthHeader and a system id as a
 * wrapped, literal document call, and casts the first result to LoginStatus. The other types are
 * the XML-serialized shapes of that request and reply.
 */
using System.ComponentModel;
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace MongoDBWebService.UserCenter
{
    /// <summary>
    /// Client proxy of the user centre's older UserCenter service; its address is the appSetting
    /// UserCenterAddr.
    /// </summary>
    [WebServiceBinding(Name = "UserCenterSoap", Namespace = "http://tempuri.org/")]
    [DesignerCategory("code")]
    public class UserCenter : SoapHttpClientProtocol
    {
        /// <summary>
        /// A missing appSetting leaves Url null.
        /// </summary>
        public UserCenter()
        {
            this.Url = ConfigurationManager.AppSettings["UserCenterAddr"];
        }

        [SoapDocumentMethod("http://tempuri.org/ValidateUser", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginStatus ValidateUser(AuthHeader ah, int systemID)
        {
            // Parameters are passed by position in the order ah, systemID.
            object[] results = this.Invoke("ValidateUser", new object[] { ah, systemID });
            return (LoginStatus)results[0];
        }
    }

    /// <summary>
    /// Sent as an ordinary parameter of the call rather than as a SOAP header.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class AuthHeader
    {
        public string userName;
        public string password;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class LoginStatus
    {
        /// <summary>
        /// Failure details come back in errMsg.
        /// </summary>
        public StatusCode statusCode;
        public string errMsg;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public enum StatusCode
    {
        SUCCESS,
        FAIL,
    }
}

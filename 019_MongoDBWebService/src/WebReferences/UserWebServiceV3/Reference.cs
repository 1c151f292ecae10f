/*
 * Sends one SOAP operation, ValidateUserWithProduct, to the address given at construction. The
 * object in MySoapHeaderValue travels as a request header, the product id is the only body
 * argument, and the first part of the reply is cast to LoginStatus.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace MongoDBWebService.UserWebServiceV3
{
    /// <summary>
    /// Client proxy of the user centre's UserWebService (V3); the caller passes its address (the
    /// appSetting UserWebServiceAddr) and sets MySoapHeaderValue.
    /// </summary>
    [WebServiceBinding(Name = "UserWebServiceSoap", Namespace = "http://tempuri.org/")]
    [DesignerCategory("code")]
    public class UserWebService : SoapHttpClientProtocol
    {
        public MySoapHeader MySoapHeaderValue;

        public UserWebService(string url)
        {
            this.Url = url;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ValidateUserWithProduct", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginStatus ValidateUserWithProduct(int productId)
        {
            // Invoke finds this method by name to read its SoapDocument attribute, wraps productId
            // in a ValidateUserWithProduct element and returns the decoded reply parts in order.
            object[] results = this.Invoke("ValidateUserWithProduct", new object[] { productId });
            return (LoginStatus)results[0];
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class MySoapHeader : SoapHeader
    {
        public string Username;
        public string Password;
        public string Token;
        public int ProductId;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class LoginStatus
    {
        public StatusCode statusCode;
        public string errMsg;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public enum StatusCode
    {
        /// <summary>
        /// Enum values are serialized by name, so the reply must carry exactly SUCCESS or FAIL; any
        /// other text fails deserialization.
        /// </summary>
        SUCCESS,
        FAIL,
    }
}

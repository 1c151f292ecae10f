// Web-reference proxy of the account service (AccountService.asmx): Validate(AuthHeader) answers
// the customer id (CID) of the signed-in user, or a value <= 0 when the header is refused. The
// address is the setting AGTaskService_AccountService_AccountService (Web.config).
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace AGTaskWebService.AccountService
{
    [WebServiceBinding(Name = "AccountServiceSoap", Namespace = "http://tempuri.org/")]
    [DesignerCategory("code")]
    public partial class AccountService : SoapHttpClientProtocol
    {
        public AccountService()
        {
            this.Url = global::AGTaskWebService.Properties.Settings.Default.AGTaskService_AccountService_AccountService;
        }

        [SoapDocumentMethod("http://tempuri.org/Validate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int Validate(AuthHeader header)
        {
            object[] results = this.Invoke("Validate", new object[] { header });
            return ((int)(results[0]));
        }
    }

    /// <summary>
    /// Credentials passed to every web method and checked by the account service.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AuthHeader
    {
        public string userid;

        public string password;

        public string version;

        public int systemid;
    }
}

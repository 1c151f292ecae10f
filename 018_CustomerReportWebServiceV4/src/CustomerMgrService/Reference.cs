// Client proxy of the maker's CustomerMgrWebService (SOAP, http://tempuri.org/), as a web reference
// generates it, with the methods and types that AccountService calls. Address: appSetting CustomerMgrServiceAddr.
namespace CustomerReportWebServiceV4.CustomerMgrService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "CustomerMgrWebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class CustomerMgrWebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Each method tagged SoapHeaderAttribute("MySoapHeaderValue") sends this field as its SOAP
        /// header, so set Username, Token and ProductId before calling; the name in the attribute
        /// must match this field's name.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        /// <summary>
        /// The address comes from the caller; the proxy holds no default URL of its own.
        /// </summary>
        public CustomerMgrWebService(string url)
        {
            this.Url = url;
        }

        [SoapHeaderAttribute("MySoapHeaderValue")]
        [SoapDocumentMethodAttribute("http://tempuri.org/GetCustomerByCustomerNameM", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CustomerAGWebserviceResp GetCustomerByCustomerNameM(string cname)
        {
            // Invoke sends the request, blocks until the reply arrives and returns the
            // deserialized values, with element 0 the method's return value. An error reply from
            // the service surfaces as a SoapException rather than as a FAIL code.
            object[] results = this.Invoke("GetCustomerByCustomerNameM", new object[] { cname });
            // Check OperateCode before relying on Value.
            return (CustomerAGWebserviceResp)results[0];
        }

        [SoapHeaderAttribute("MySoapHeaderValue")]
        [SoapDocumentMethodAttribute("http://tempuri.org/GetCustomerByCidM", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CustomerAGWebserviceResp GetCustomerByCidM(int cid)
        {
            // Same shape as the lookup by name, keyed by the integer customer id instead.
            object[] results = this.Invoke("GetCustomerByCidM", new object[] { cid });
            return (CustomerAGWebserviceResp)results[0];
        }

        [SoapHeaderAttribute("MySoapHeaderValue")]
        [SoapDocumentMethodAttribute("http://tempuri.org/CreateCustomerMV1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CreateCustomerMV1Response CreateCustomerMV1(CreateCustomerMV1Request request)
        {
            object[] results = this.Invoke("CreateCustomerMV1", new object[] { request });
            return (CreateCustomerMV1Response)results[0];
        }

        /// <summary>
        /// Posts to its own action, CreateCustomerMV2, yet reuses the MV1 request and response
        /// types, so both versions share one message shape.
        /// </summary>
        [SoapHeaderAttribute("MySoapHeaderValue")]
        [SoapDocumentMethodAttribute("http://tempuri.org/CreateCustomerMV2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CreateCustomerMV1Response CreateCustomerMV2(CreateCustomerMV1Request request)
        {
            object[] results = this.Invoke("CreateCustomerMV2", new object[] { request });
            return (CreateCustomerMV1Response)results[0];
        }
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    [XmlRootAttribute(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader
    {
        /// <summary>
        /// These three fields are serialized as elements of the header; a ProductId left unset goes
        /// out as 0.
        /// </summary>
        public string Username;
        public string Token;
        public int ProductId;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public enum OperateCode
    {
        /// <summary>
        /// XML serialization writes these names as text, so they must match the service's values
        /// exactly. An enum missing from the reply keeps its default of 0, which is SUCCESS, so an
        /// absent code reads as success.
        /// </summary>
        SUCCESS,
        FAIL,
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class CustomerInfoV1
    {
        /// <summary>
        /// Public fields map one to one to XML elements of the same name; renaming a field changes
        /// the message and breaks the exchange.
        /// </summary>
        public int cid;
        public string cname;
        public int status;
        public int deleteflag;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class CustomerAGWebserviceResp
    {
        public OperateCode OperateCode;
        public CustomerInfoV1 Value;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class CreateCustomerMV1Request
    {
        public CustomerInfoV1 customerInfoV1;
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class CreateCustomerMV1Response
    {
        /// <summary>
        /// This response reports its outcome as an int status rather than as an OperateCode.
        /// </summary>
        public int status;
        public CustomerInfoV1 value;
    }
}

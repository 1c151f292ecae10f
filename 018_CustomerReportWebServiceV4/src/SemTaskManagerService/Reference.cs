// Client proxy of the maker's SemTaskManager service (SOAP, http://tempuri.org/): sets the status of
// an account's tasks. As a web reference generates it, with the method that AccountManager calls.
// Address: appSetting SemTaskManagerServiceAddr.
namespace CustomerReportWebServiceV4.SemTaskManagerService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "SemTaskManagerSoap", Namespace = "http://tempuri.org/")]
    public partial class SemTaskManager : SoapHttpClientProtocol
    {
        public MySoapHeader MySoapHeaderValue;

        public SemTaskManager(string url)
        {
            this.Url = url;
        }

        [SoapHeaderAttribute("MySoapHeaderValue")]
        [SoapDocumentMethodAttribute("http://tempuri.org/SetTaskStatusByAccid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int SetTaskStatusByAccid(int cid, int[] accids, int status)
        {
            object[] results = this.Invoke("SetTaskStatusByAccid", new object[] { cid, accids, status });
            return (int)results[0];
        }
    }

    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    [XmlRootAttribute(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader
    {
        public string Username;
        public string Password;
    }
}

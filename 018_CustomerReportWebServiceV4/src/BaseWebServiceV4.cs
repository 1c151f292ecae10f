/*
 * Base class of every service here: MyHeader is the public member that each
 * [SoapHeader("MyHeader")] binding fills per request, and zp is a ZipOperator made with each
 * service instance.
 */
namespace CustomerReportWebServiceV4
{
    using System.Web;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using CustomerReportWebServiceV4.Headers;


    public class BaseWebServiceV4 : WebService
    {
        private MySoapHeader m_myheader;

        public MySoapHeader MyHeader
        {
            get { return m_myheader; }
            set { m_myheader = value; }
        }

        /// <summary>
        /// Created per service instance, and ASMX builds a new instance for each request, so no
        /// ZipOperator is shared between calls.
        /// </summary>
        public CustomerReportWebServiceV4.operation.ZipOperator zp = new CustomerReportWebServiceV4.operation.ZipOperator();

    }
}

/*
 * Defines a SOAP header, through SoapHeader, that carries a username, a product id and an access
 * token, which a web method can read from the request envelope.
 */
using System.Web.Services.Protocols;

namespace CustomerReportWebServiceV4.Headers
{
    public class MySoapHeader : SoapHeader
    {
        /// <summary>
        /// Defaults to 1 when it is never set.
        /// </summary>
        private int m_productId = 1;
        private string m_username;
        /// <summary>
        /// Token starts empty, while username starts null.
        /// </summary>
        private string token = "";

        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public int ProductId
        {
            get
            {
                return this.m_productId;
            }
            set
            {
                this.m_productId = value;
            }
        }

        public string Username
        {
            get
            {
                return this.m_username;
            }
            set
            {
                this.m_username = value;
            }
        }
    }
}

/*
 * Base ASMX service holding the myHeader property that derived methods' SoapHeader attributes fill
 * from requests.
 */
using System.Web.Services;
using MongoDBWebService.entity;

namespace MongoDBWebService
{
    public class BaseWebService : WebService
    {
        private MySoapHeader header;
        public MySoapHeader myHeader
        {
            get { return header; }
            set { header = value; }
        }

        public BaseWebService() { }
    }
}

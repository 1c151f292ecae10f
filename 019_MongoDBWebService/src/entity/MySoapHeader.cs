/*
 * Carries a caller's credentials in a SOAP header: a user name with either a password or a token,
 * plus a product id. HeaderCheck passes these on to the user center for validation.
 */
using System.Web.Services.Protocols;


namespace MongoDBWebService.entity
{
   public class MySoapHeader :SoapHeader
    {
       
        private string _userName;
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _passWord;
        public string passWord
        {
            get { return _passWord; }
            set { _passWord = value; }
        }

        private string _token;
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }

        private int _productId;
        public int productId
        {
            get { return _productId; }
            set { _productId = value; }
        }
    }
}

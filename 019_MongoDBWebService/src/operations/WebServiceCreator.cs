/*
 * Builds a user-center web service client whose SOAP header carries the caller's user name,
 * password or token, and product id.
 */
using log4net;
using MongoDBWebService.UserWebServiceV3;

using System.Configuration;
using System.Reflection;
namespace MongoDBWebService.operations
{
    //获取用户中心Web Service引用服务类
    public class WebServiceCreator
    {
        //日志记录器
        public static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //得到用户中心webService的实例
        public static UserWebService GetUserWebService(string userName, string passWord, string token, int productId)
        {
            // The address is read from app settings on every call. When it is missing or empty,
            // null is returned and no header is built.
            string userWebServiceAddr = ConfigurationSettings.AppSettings["UserWebServiceAddr"];
            log.Info("UserWebServiceAddr=" + userWebServiceAddr);

            UserWebService userWebService = null;
            if (!string.IsNullOrEmpty(userWebServiceAddr))
            {
                userWebService = new UserWebService(userWebServiceAddr);
                // This is the client's own header type, with Username, Password, Token and
                // ProductId properties, not the entity MySoapHeader.
                MySoapHeader header = new MySoapHeader();
                header.Username = userName;
                // A non-empty token takes precedence, and the password is then not sent at all.
                if (string.IsNullOrEmpty(token))
                {
                    header.Password = passWord;
                }
                else
                {
                    header.Token = token;
                }
                header.ProductId = productId;

                userWebService.MySoapHeaderValue = header;
            }
            return userWebService;
        }
    }
}

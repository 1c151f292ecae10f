/*
 * Validates a SOAP caller against the user center. A single, lazily created instance builds a
 * user-center client from the header's credentials and asks it whether the user may use the
 * header's product.
 */
#region Imports

using log4net;
using MongoDBWebService.entity;
using MongoDBWebService.operations;
using System.Security.Cryptography;
using System.Web.Services.Protocols;
#endregion
namespace MongoDBWebService.operations
{
    public class HeaderCheck
    {
        #region 单例模式
        public static HeaderCheck GetInstance()
        {
            // Created on the first call and reused by every later call.
            if (null == hc)
                hc = new HeaderCheck();

            return hc;
        }
        /// <summary>
        /// 实例化HeaderCheck类的构造函数实现
        /// </summary>
        private HeaderCheck()
        { }
        #endregion

        

        /// <summary>
        /// 逻辑：1.用户名+密码 2.token 二选一，都需要和用户中心作校验
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        public int ValidateWithUserCenter(MySoapHeader header)
        {
            // Becomes 1 only when a client exists and the status is SUCCESS. It stays -1 when no
            // service address is configured, the status is null or any other code comes back.
            // Exceptions from the remote call propagate.
            int ret = -1;

            UserWebServiceV3.UserWebService uws = WebServiceCreator.GetUserWebService(header.userName, header.passWord, header.token, header.productId);
            if (uws == null)
            {
                return ret;
            }
            UserWebServiceV3.LoginStatus status = uws.ValidateUserWithProduct(header.productId);
            if (status != null && status.statusCode == UserWebServiceV3.StatusCode.SUCCESS)
            {
                ret = 1;
            }
            return ret;
        }
        private static HeaderCheck hc = null;
    }
}

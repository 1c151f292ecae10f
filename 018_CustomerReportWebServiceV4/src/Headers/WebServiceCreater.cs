/*
 * Builds SOAP client proxies for five remote services, each with an endpoint address read from
 * appSettings and a header that holds the caller's username, product id and token. Every Create
 * method follows one pattern: it reads the key, builds the proxy on that address, fills the
 * proxy's own MySoapHeader type, attaches it and returns the proxy, and it throws when the address
 * is empty. GetAccToken differs: it asks the user service for a token with a username and
 * password, and it returns an empty string on failure. A caller can pass the token it returns to
 * any Create method.
 */
namespace CustomerReportWebServiceV4.Headers
{
    using CustomerReportWebServiceV4.CustomerAttrMgrService;
    using CustomerReportWebServiceV4.CustomerMgrService;
    using CustomerReportWebServiceV4.ProductMgrService;
    using CustomerReportWebServiceV4.UserMgrService;
    using CustomerReportWebServiceV4.UserWebService;
    using System;
    using System.Configuration;

    /// <summary>
    /// All members are static and keep no state, so each call builds a new proxy and header and
    /// none are shared between callers.
    /// </summary>
    public class WebServiceCreater
    {
        public static CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrMgrWebservice
            CreateCustomerAttrMgrWebservice(string userName, string token, int pid)
        {
            CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrMgrWebservice service = null;
            // The IsNullOrEmpty test catches a key set to an empty value, but the key itself must
            // exist in appSettings for this lookup to succeed.
            string url = ConfigurationManager.AppSettings["CustomerAttrMgrServiceAdd"].ToString();

            if (!string.IsNullOrEmpty(url))
            {
                service = new CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrMgrWebservice(url);
                // This header type is the one generated inside the CustomerAttrMgrService proxy
                // namespace, not Headers.MySoapHeader, because the proxy's MySoapHeaderValue
                // property takes that type; each service below needs its own.
                CustomerReportWebServiceV4.CustomerAttrMgrService.MySoapHeader mySoapHeaderValue = 
                    new CustomerReportWebServiceV4.CustomerAttrMgrService.MySoapHeader();
                mySoapHeaderValue.Username = userName;
                mySoapHeaderValue.ProductId = pid;
                mySoapHeaderValue.Token = token;
                // The header is stored on the proxy instance, so the same username, product id and
                // token stay attached for later calls through it.
                service.MySoapHeaderValue = mySoapHeaderValue;
            }
            else
            {
                // Throwing here means callers get either a configured proxy or an exception, never
                // null.
                throw new Exception("CustomerAttrMgrServiceAdd is null.");
            }
            return service;
        }

        public static CustomerReportWebServiceV4.CustomerMgrService.CustomerMgrWebService CreateCustomerMgrWebService(string userName, string token, int pid)
        {
            CustomerReportWebServiceV4.CustomerMgrService.CustomerMgrWebService service = null;
            // This key ends in Addr, while the attribute, product and user manager keys end in
            // Add, and the appSettings names must match exactly.
            string url = ConfigurationManager.AppSettings["CustomerMgrServiceAddr"].ToString();
            if (!string.IsNullOrEmpty(url))
            {
                service = new CustomerReportWebServiceV4.CustomerMgrService.CustomerMgrWebService(url);
                CustomerReportWebServiceV4.CustomerMgrService.MySoapHeader mySoapHeaderValue = new CustomerReportWebServiceV4.CustomerMgrService.MySoapHeader();
                mySoapHeaderValue.Username = userName;
                mySoapHeaderValue.ProductId = pid;
                mySoapHeaderValue.Token = token;
                service.MySoapHeaderValue = mySoapHeaderValue;
            }
            else
            {
                throw new Exception("CustomerMgrServiceAddr is null.");
            }
            return service;
        }

        /// <summary>
        /// Unlike the Create methods, this method does not signal failure with an exception: an
        /// empty address or any OperateCode other than SUCCESS returns an empty string, so callers
        /// must check the result before using it as a token.
        /// </summary>
        public static string GetAccToken(string userName, string password, int productId)
        {
            string token = string.Empty;
            string url = ConfigurationManager.AppSettings["UserWebServiceAddr"].ToString();
            if (!string.IsNullOrEmpty(url))
            {
                // No header is attached because this call obtains the token, so the credentials
                // are passed as method arguments instead.
                CustomerReportWebServiceV4.UserWebService.UserWebService service = new CustomerReportWebServiceV4.UserWebService.UserWebService(url);
                CustomerReportWebServiceV4.UserWebService.GetAccessTokenResp resp = service.GetAccessToken(userName, password, productId);
                if (resp.OperateCode == CustomerReportWebServiceV4.UserWebService.OperateCode.SUCCESS)
                {
                    token = resp.Value;
                }
            }
            return token;
        }

        public static CustomerReportWebServiceV4.ProductMgrService.ProductMgrWebService CreateProductMgrWebService(string userName, string token, int pid)
        {
            CustomerReportWebServiceV4.ProductMgrService.ProductMgrWebService service = null;
            string url = ConfigurationManager.AppSettings["ProductMgrWebServiceAdd"].ToString();

            if (!string.IsNullOrEmpty(url))
            {
                service = new CustomerReportWebServiceV4.ProductMgrService.ProductMgrWebService(url);
                CustomerReportWebServiceV4.ProductMgrService.MySoapHeader mySoapHeaderValue = new CustomerReportWebServiceV4.ProductMgrService.MySoapHeader();
                mySoapHeaderValue.Username = userName;
                mySoapHeaderValue.ProductId = pid;
                mySoapHeaderValue.Token = token;
                service.MySoapHeaderValue = mySoapHeaderValue;
            }
            else
            {
                throw new Exception("ProductMgrWebServiceAdd is null.");
            }
            return service;
        }

        public static CustomerReportWebServiceV4.UserMgrService.UserMgrWebService CreateUserMgrWebService(string userName, string token, int pid)
        {
            CustomerReportWebServiceV4.UserMgrService.UserMgrWebService service = null;
            string url = ConfigurationManager.AppSettings["UserMgrWebServiceAdd"].ToString();

            if (!string.IsNullOrEmpty(url))
            {
                service = new CustomerReportWebServiceV4.UserMgrService.UserMgrWebService(url);
                CustomerReportWebServiceV4.UserMgrService.MySoapHeader mySoapHeaderValue = new CustomerReportWebServiceV4.UserMgrService.MySoapHeader();
                mySoapHeaderValue.Username = userName;
                mySoapHeaderValue.ProductId = pid;
                mySoapHeaderValue.Token = token;
                service.MySoapHeaderValue = mySoapHeaderValue;
            }
            else
            {
                throw new Exception("UserMgrWebServiceAdd is null.");
            }
            return service;
        }

        /// <summary>
        /// Reads the same UserWebServiceAddr key as GetAccToken, so the endpoint that issues the
        /// token is also the one it is later presented to.
        /// </summary>
        public static CustomerReportWebServiceV4.UserWebService.UserWebService CreateUserWebServiceV4(string userName, string token, int pid)
        {
            CustomerReportWebServiceV4.UserWebService.UserWebService service = null;
            string url = ConfigurationManager.AppSettings["UserWebServiceAddr"].ToString();

            if (!string.IsNullOrEmpty(url))
            {
                service = new CustomerReportWebServiceV4.UserWebService.UserWebService(url);
                CustomerReportWebServiceV4.UserWebService.MySoapHeader mySoapHeaderValue = new CustomerReportWebServiceV4.UserWebService.MySoapHeader();
                mySoapHeaderValue.Username = userName;
                mySoapHeaderValue.ProductId = pid;
                mySoapHeaderValue.Token = token;
                service.MySoapHeaderValue = mySoapHeaderValue;
            }
            else
            {
                throw new Exception("UserWebServiceAddr is null.");
            }
            return service;
        }
    }
}

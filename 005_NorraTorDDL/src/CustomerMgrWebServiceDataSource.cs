/*
 * Creates a customer through a remote customer management service and returns its numeric result.
 * The single method builds its proxy on each call, with the address from configuration and a SOAP
 * header from the current account. Any exception, including one raised while reading the account,
 * is logged and becomes -1.
 */
using System;
using System.Configuration;
using NorraTor.Common;
using NorraTor.DDL.CustomerMgrService;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// Customer administration of the maker's customer management service (appSetting
    /// CustomerMgrWebServiceAddr). -1 means the call failed.
    /// </summary>
    class CustomerMgrWebServiceDataSource
    {
        public int CreateSogouCustomerM(string cname, int userid, int productId)
        {
            try
            {
                CustomerMgrWebService service = new CustomerMgrWebService();
                service.Url = ConfigurationManager.AppSettings["CustomerMgrWebServiceAddr"];
                MySoapHeader header = new MySoapHeader();
                header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                // The header's product id comes from the account's AuthHeader and is independent
                // of the productId argument sent in the request body.
                header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                service.MySoapHeaderValue = header;
                // The service's own return value is passed through unchanged.
                return service.CreateSogouCustomerM(cname, userid, productId);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行CreateSogouCustomerM()时发生错误！", ex);
            }
            return -1;
        }
    }
}

/*
 * Wraps the user management SOAP proxy so callers get AGUserInfo entities, or a bool for password
 * resets, instead of proxy types and exceptions. Each public method builds a fresh proxy through
 * GetInstance and makes one call. GetInstance sets the address from appSettings and attaches a
 * header with the signed-in account's user ID, product ID and token. Replies are mapped through
 * TransUser. Any exception, including one raised while building the proxy, is logged and becomes
 * null or false.
 */
using System;
using System.Configuration;
using NorraTor.Common;
using NorraTor.DDL.UserMgrService;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// User administration of the maker's user management service (appSetting
    /// UserMgrWebServiceAddr): look up, create and reset users. Null/false means the call failed.
    /// </summary>
    class UserMgrWebServiceDataSource
    {
        public AGUserInfo GetAGUser(string username, int productId)
        {
            try
            {
                // A null reply from the service passes through TransUser and comes back as null,
                // the same value a caught failure returns.
                return TransUser(GetInstance().GetUserM(username, productId));
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGUser()时发生错误！", ex);
            }
            return null;
        }

        public AGUserInfo CreateSogouUserCustomerM(AGUserInfo userInfo, string cname, int productId)
        {
            try
            {
                // Fields are copied one by one because the proxy UserInfo and AGUserInfo are
                // separate types, so a new user field must be added here and in TransUser. A null
                // userInfo throws inside the try and ends as a logged null.
                UserInfo user = new UserInfo();
                user.UserID = userInfo.UserID;
                user.UserName = userInfo.UserName;
                user.Password = userInfo.Password;
                user.Telephone = userInfo.Telephone;
                user.Contact = userInfo.Contact;
                user.Email = userInfo.Email;
                user.CompanyName = userInfo.CompanyName;
                return TransUser(GetInstance().CreateSogouUserCustomerM(user, cname, productId));
            }
            catch (Exception ex)
            {
                CLLog.Error("执行CreateSogouUserCustomerM()时发生错误！", ex);
            }
            return null;
        }

        public bool ResetUserPasswordM(string username, string password, int productId)
        {
            try
            {
                // The service's own false and a caught failure both reach the caller as false.
                return GetInstance().ResetUserPasswordM(username, password, productId);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行ResetUserPasswordM()时发生错误！", ex);
            }
            return false;
        }

        /// <summary>
        /// This is the reverse of the copy in CreateSogouUserCustomerM. A null input gives null, so
        /// callers never need their own null check on the reply.
        /// </summary>
        private static AGUserInfo TransUser(UserInfo user)
        {
            if (user == null)
                return null;
            AGUserInfo info = new AGUserInfo();
            info.UserID = user.UserID;
            info.UserName = user.UserName;
            info.Password = user.Password;
            info.Telephone = user.Telephone;
            info.Contact = user.Contact;
            info.Email = user.Email;
            info.CompanyName = user.CompanyName;
            return info;
        }

        /// <summary>
        /// UserInfoHelper is read on every call, so the header always carries the current account.
        /// If no account is signed in, the resulting exception is raised inside the caller's try.
        /// </summary>
        private UserMgrWebService GetInstance()
        {
            UserMgrWebService service = new UserMgrWebService();
            service.Url = ConfigurationManager.AppSettings["UserMgrWebServiceAddr"];
            MySoapHeader header = new MySoapHeader();
            header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
            header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
            service.MySoapHeaderValue = header;
            return service;
        }
    }
}
